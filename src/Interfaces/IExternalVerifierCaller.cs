namespace RalleTro.TTC.Verification.BE.Interfaces
{
    /// <summary>
    /// Интерфейс, предназначенный для обеспечения связи респондера с приложением продавца
    /// </summary>
    public interface IExternalVerifierCaller
    {
        /// <summary>
        /// Проводит проверку входных данных
        /// </summary>
        /// <param name="verificationItem">Данные проверки</param>
        /// <returns></returns>
        VerificationProtocol Verify(VerificationItem verificationItem);

        /// <summary>
        /// The batch overload returns the base protocol type, with no Item, FileName or version
        /// fields.
        /// </summary>
        VerificationProtocolBase Verify(VerificationItems verificationItems);
    }
}
