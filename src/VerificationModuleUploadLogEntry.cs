using System;

namespace RalleTro.TTC.Verification.BE
{
    /// <summary>
    /// Объект, описывающий запись в журнале обновлений модуля проверки
    /// </summary>
    public class VerificationModuleUploadLogEntry
    {
        /// <summary>
        /// Plain backing fields with no checks; any value, including null, is accepted.
        /// </summary>
        private string _filePath;

        /// <summary>
        /// Путь к файлу.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }

            set { _filePath = value; }
        }

        private long _fileSize;

        /// <summary>
        /// Размер файла.
        /// </summary>
        public long FileSize
        {
            get { return _fileSize; }

            set { _fileSize = value; }
        }

        private string _version;

        /// <summary>
        /// Версия модуля.
        /// </summary>
        public string Version
        {
            get { return _version; }

            set { _version = value; }
        }

        /// <summary>
        /// Kept as given; the DateTime Kind is not normalised here.
        /// </summary>
        private DateTime _uploadDateTime;

        /// <summary>
        /// Дата-время обновления.
        /// </summary>
        public DateTime UploadDateTime
        {
            get { return _uploadDateTime; }

            set { _uploadDateTime = value; }
        }

        /// <summary>
        /// The array is stored by reference, so later changes to the caller's array show up here.
        /// </summary>
        private byte[] _hash;

        /// <summary>
        /// Контрольная сумма файла.
        /// </summary>
        public byte[] Hash
        {
            get { return _hash; }

            set { _hash = value; }
        }

        private string _userStamp;

        /// <summary>
        /// Штамп пользователя, обновившего модуль.
        /// </summary>
        public string UserStamp
        {
            get { return _userStamp; }

            set { _userStamp = value; }
        }

        private string _userIP;

        /// <summary>
        /// IP адрес машины пользователя.
        /// </summary>
        public string UserIP
        {
            get { return _userIP; }

            set { _userIP = value; }
        }
    }
}
