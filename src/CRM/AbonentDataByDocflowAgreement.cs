namespace RalleTro.TTC.CRM.BE
{
    /// <summary>
    /// Реквизиты абонента по соглашению о документообороте
    /// </summary>
    public class AbonentDataByDocflowAgreement
    {
    }
}
