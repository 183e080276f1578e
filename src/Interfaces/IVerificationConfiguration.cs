namespace RalleTro.TTC.Verification.BE.Interfaces
{
    /// <summary>
    /// Интерфейс, для работы с конфигурацией верифицирующего модуля
    /// </summary>
    public interface IVerificationConfiguration
    {
        /// <summary>
        /// Callers get a VerificationConfiguration object whose fields may be null if they were
        /// never set.
        /// </summary>
        VerificationConfiguration GetConfiguration();
    }
}
