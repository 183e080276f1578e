/*
 * Plain data classes that Newtonsoft.Json maps to and from a JSON batch under the camelCase keys
 * named in the attributes. A batch carries a list of documents, checker settings for the whole
 * batch and details about who started it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalleTro.TTC.Verification.BE
{
    public class Batch
    {
        [JsonProperty("documents")]
        public List<ModuleControlDocument> Documents { get; set; }

        /// <summary>
        /// Uses the same CheckersSettings type that each ModuleControlDocument carries for itself.
        /// </summary>
        [JsonProperty("batchCheckSettings")]
        public CheckersSettings BatchCheckerSettings { get; set; }

        [JsonProperty("additionalBatchInfo")]
        public AdditionalBatchInfo AdditionalBatchInfo { get; set; }

    }

    public class AdditionalBatchInfo
    {
        [JsonProperty("nameOfInitiator")]
        public string NameOfInitiator { get; set; }

        /// <summary>
        /// Typed long, so a value above the int range still deserializes; a missing key leaves 0.
        /// </summary>
        [JsonProperty("batchSize")]
        public long BatchSize { get; set; }
    }

    public class CheckersSettings
    {
        [JsonProperty("checkerXml")]
        public CheckerXmlSettings CheckerXml { get; set; }

        [JsonProperty("checkerUfa")]
        public CheckerUfaSettings CheckerUfa { get; set; }
    }

    public class CheckerUfaSettings
    {
        /// <summary>
        /// A missing "disabled" key leaves the default false, so the flag reads as not disabled
        /// unless it is sent.
        /// </summary>
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }
    }

    public class CheckerXmlSettings
    {
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }
    }
}
