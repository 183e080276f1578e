/*
 * Plain settings holder with no logic: four strings, including an API auth key and an initiator
 * name, and two enable flags, none of them validated or defaulted here.
 */
namespace RalleTro.TTC.Verification.BE
{
    /// <summary>
    /// Класс, описывающий общую конфиграцию для модулей проверки
    /// </summary>
    public class VerificationConfiguration
    {
        public string ModuleControlOnlineFc { get; set; }
        public string ModuleControlApiAuthKey { get; set; }
        public string OnlineSprinterIntegrationApi { get; set; }
        public bool IsPfrUfaEnable { get; set; }
        public bool IsCheckXmlPfrEnable { get; set; }
        public string NameOfInitiator { get; set; }
    }
}
