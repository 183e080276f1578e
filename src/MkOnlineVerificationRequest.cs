using System;

namespace RalleTro.TTC.Verification.BE
{
    /// <summary>
    /// Класс описывает объект запроса на онлайн-проверку документа
    /// </summary>
    public class MkOnlineVerificationRequest
    {
        /// <summary>
        /// Holds the reply to this request once it arrives; null until then.
        /// </summary>
        public MkOnlineResponse MkOnlineResponse { get; set; }
        public Guid VerifyObjectId { get; set; }
        public Guid AbonentId { get; set; }
        /// <summary>
        /// A single string, so several hashes must be packed into it by whoever builds the request.
        /// </summary>
        public string DocumentHashes { get; set; }

        public bool AutoSend { get; set; }
        /// <summary>
        /// Virtual so that a derived type can change how the date is stored or supplied.
        /// </summary>
        public virtual DateTime DateOfAddition { get; set; }
        public string FileName { get; set; }
        public string VerForm { get; set; }
        public VerificationOperationType VerificationOperationType { get; set; }
        public MkOnlineProcessingStatus ProcessingStatus { get; set; }
    }

    /// <summary>
    /// Возможные статусы обработки запроса
    /// </summary>
    public enum MkOnlineProcessingStatus
    {
        /// <summary>
        /// Zero is the default, so a newly created request starts as RequireProcessing.
        /// </summary>
        RequireProcessing = 0, // Требует обработки
        Processing = 1 // В обработке
    }
}
