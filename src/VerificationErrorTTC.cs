namespace RalleTro.TTC.Verification.BE
{
    public abstract class VerificationError
    {
        /// <summary>
        /// Текст ошибки проверки
        /// </summary>
        public virtual string ErrorText { get; set; }
    }

    /// <summary>
    /// Ошибка верификации
    /// </summary>
    public class ActualVerificationError : VerificationError
    {
        /// <summary>
        /// Starts as an empty string, not null, so ErrorText is non-null unless a caller sets null.
        /// </summary>
        private string _ErrorText = "";

        /// <summary>
        /// Возвращает или задает сообщение об ошибке проверки документа
        /// </summary>
        public override string ErrorText
        {
            get { return _ErrorText; }
            set { _ErrorText = value; }
        }

        /// <summary>
        /// The text is stored as given; a null argument is kept as null.
        /// </summary>
        public ActualVerificationError(string ErrorText)
        {
            _ErrorText = ErrorText;
        }
    }
}
