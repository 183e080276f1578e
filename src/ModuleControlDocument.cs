/*
 * JSON data classes for one document inside a Batch, mapped by Newtonsoft.Json under the keys in
 * the attributes. Each document has an id, a file name, flags describing its role, where the file
 * to check comes from, and settings that can switch off the XML or UFA checker for that document.
 * IdentificationDocInfo holds four optional numeric codes that identify the document.
 */
using System;
using Newtonsoft.Json;

namespace RalleTro.TTC.Verification.BE
{
    public class ModuleControlDocument
    {
        [JsonProperty("idDocument")]
        public Guid IdDocument { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// IsMain and IsAttachment are separate flags; nothing in this class ties one to the other.
        /// </summary>
        [JsonProperty("isMain")]
        public bool IsMain { get; set; }

        [JsonProperty("isAttachment")]
        public bool IsAttachment { get; set; }

        [JsonProperty("isValidate")]
        public bool IsValidate { get; set; }

        [JsonProperty("isCorrection")]
        public bool IsCorrection { get; set; }

        [JsonProperty("identificationDocInfo")]
        public IdentificationDocInfo IdentificationDocInfo { get; set; }

        [JsonProperty("sourceOfFileToCheck")]
        public string SourceOfFileToCheck { get; set; }

        [JsonProperty("documentProviderType")]
        public string DocumentProviderType { get; set; }

        /// <summary>
        /// Per-document counterpart of Batch.BatchCheckerSettings, using the same type.
        /// </summary>
        [JsonProperty("checkersSettings")]
        public CheckersSettings CheckersSettings { get; set; }
    }

    public class IdentificationDocInfo
    {
        /// <summary>
        /// Nullable, so an absent or null JSON value stays null instead of becoming 0; the same
        /// holds for the other three codes.
        /// </summary>
        [JsonProperty("departmentTypeCode")]
        public int? DepartmentTypeCode { get; set; }

        [JsonProperty("docCircTypeCode")]
        public int? DocCircTypeCode { get; set; }

        [JsonProperty("transactionTypeCode")]
        public int? TransactionTypeCode { get; set; }

        [JsonProperty("docTypeCode")]
        public int? DocTypeCode { get; set; }
    }
}
