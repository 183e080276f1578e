using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace RalleTro.TTC.Verification.BE
{

    /// <summary>
    /// Класс, реализующий протокол проверки документа.
    /// </summary>
    public class VerificationProtocolBase
    {
        /// <summary>
        /// Возвращает или задает статус проверки документа
        /// </summary>
        public VerificationStatus Status { get; set; }

        /// <summary>
        /// Возвращает список ошибок проверки
        /// </summary>
        public List<VerificationError> Errors
        {
            // Read-only reference to a list created once per instance; callers add errors to it
            // and cannot swap it out.
            get { return _errors; }
        }

        public MkOnlineVerificationRequest MkOnlineVerificationRequest { get; set; }

        public string ProgramChecker { get; set; }

        private readonly List<VerificationError> _errors = new List<VerificationError>();
    }

    public class VerificationProtocol : VerificationProtocolBase
    {
        // Скипт пришлось выставить в 7.0 для одного документа 7.01 там не верно
        private string _fileVersion;

        /// <summary>
        /// Возвращает проверяемый объект
        /// </summary>
        public VerificationItemBase Item { get; set; }

        /// <summary>
        /// Возвращает имя файла проверяемого документа
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Возвращает или задает идентификатор версии формата отчета
        /// </summary>
        public string FileVersion
        {
            // Any value beginning with "7.0" is reported as "7.00". For example "7.01" and "7.0"
            // both read as "7.00", while "6.5" is returned unchanged. The setter keeps the raw
            // value.
            get { return _fileVersion != null && _fileVersion.StartsWith("7.0") ? "7.00" : _fileVersion; }
            set { _fileVersion = value; }
        }

        /// <summary>
        /// Возвращает или задает заголовок документа
        /// </summary>
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Возвращает или задает ID документа
        /// </summary>
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Code page 1251. Encoding.GetEncoding(1251) works on .NET Framework without registering
        /// extra encoding providers.
        /// </summary>
        public static readonly Encoding ProtocolEncoding = Encoding.GetEncoding(1251);

        // сообщения, по которым мы определяем что в прорке есть некритичные ошибки
        private readonly IList<string> _uncriticalVerificationMessages = new List<string>
        {
            "ПРЕДУПРЕЖДЕНИЕ",
            "содержит следующие некритичные ошибки",
            "Ошибка в адресе:"// это рудимент старых версий, но он может быть в предупреждениях
        };

        // сообщения, по которым мы определяем что в прорке есть критичные ошибки
        private readonly IList<string> _criticalVerificationMessages = new List<string>
        {
            "отчетность содержит следующие ошибки"
        };

        /// <summary>
        /// Runs only while the status is neither Fail nor Warnings, so an already set negative
        /// result is never downgraded. A critical match returns at once with Fail. An uncritical
        /// match sets Warnings but keeps scanning, so a later critical message can still raise it
        /// to Fail. With no errors the result is OK.
        /// </summary>
        public void BuildProtocolStatusFromErrors()
        {
            if (Status == VerificationStatus.VerificationFail || Status == VerificationStatus.VerificationWarnings)
            {
                return;
            }

            Status = VerificationStatus.VerificationOK;

            // The cast throws InvalidCastException if Errors holds any VerificationError that is
            // not ActualVerificationError.
            foreach (var errorText in Errors.Select(error => ((ActualVerificationError)error ).ErrorText))
            {
                // Substring matching is ordinal and case-sensitive, and a null ErrorText throws
                // here.
                if (_criticalVerificationMessages.Any(message => errorText.Contains(message)))
                {
                    Status = VerificationStatus.VerificationFail;
                    return;
                }

                if (_uncriticalVerificationMessages.Any(message => errorText.Contains(message)))
                {
                    Status = VerificationStatus.VerificationWarnings;
                }
            }
        }

        /// <summary>
        /// Выгружает протокол проверки в виде текстового сообщения.
        /// При этом каждая запись протокола обрамлена ограничителями.
        /// </summary>
        /// <returns>Массив байтов, содержащий выгруженные в текстовую строку записи протокола.</returns>
        public byte[] Export()
        {
            var protocolContent = new StringBuilder();

            // One line per error, joined with Environment.NewLine; with no errors the result is an
            // empty array.
            foreach (var error in Errors)
            {
                protocolContent.AppendLine(error.ErrorText);
            }

            // Characters outside code page 1251 are replaced by the encoding's fallback character.
            return ProtocolEncoding.GetBytes(protocolContent.ToString());
        }
    }

    /// <summary>
    /// Перечисление, описывающее возможные варианты статусов заключения
    /// о проверки
    /// </summary>
    public enum VerificationStatus
    {
        /// <summary>
        /// Ошибок не обнаружено.
        /// </summary>
        VerificationOK = 1,

        /// <summary>
        /// В отчетности документа зафиксированы критические ошибки.
        /// </summary>
        VerificationFail = 3,

        /// <summary>
        /// В отчетности документа зафиксированы предупреждения, как правило, неизменяемые ошибки.
        /// </summary>
        VerificationWarnings = 2
    }

    /// <summary>
    /// Характеризует возможные источник документов для дальнейше проверки
    /// </summary>
    public enum VerificationOperationType
    {
        /// <summary>
        /// Проверяется отдельный документ. В качестве источника выступает внешняя система
        /// </summary>
        Document = 0,

        /// <summary>
        /// Проверяется набор документов с сервера ПМ, в том числе электронные. В качестве источника выступает Сервер ПМ
        /// </summary>
        Batch = 1,
        /// <summary>
        /// Explicit value 2; the existing numbers must stay fixed if members are added.
        /// </summary>
        Aggregator = 2
    }
}
