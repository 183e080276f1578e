using System.IO;
using System.Linq;
using System.Text;
using RalleTro.TTC.CRM.BE;
using RalleTro.TTC.Common.BE.ContactList;

namespace RalleTro.TTC.Verification.BE
{
    /// <summary>
    /// Класс, описывающий объект проверки
    /// </summary>
    public abstract class VerificationItemBase
    {
        /// <summary>
        /// Возвращает или задает идентификатор документа
        /// </summary>
        public System.Guid DocumentId { get; set; }

        /// <summary>
        /// Возвращает или задает идентификатор версии формата отчета
        /// </summary>
        public string Knd { get; set; }

        /// <summary>
        /// Возвращает или задает признак версии формата отчета
        /// </summary>
        public string VerForm { get; set; }

        /// <summary>
        /// Возвращает или задает имя файла документа
        /// </summary>
        public string FileName { get; set; }
    }

    /// <summary>
    /// Объект, описывающий абонента, подавшего документ для проверки
    /// </summary>
    public class AbonentDataVerificationItem : VerificationItemBase
    {
        /// <summary>
        /// Возвращает или задает данные о реквизитах отправителя в данной системе
        /// </summary>
        public AbonentDataByDocflowAgreement ReceiverDataByDocflowAgreement { get; set; }

        /// <summary>
        /// Возвращает или задает данные об организации-получателе
        /// </summary>
        public IContact AbonentInfo { get; set; }
    }

    /// <summary>
    /// Объект, описывающий файловый документ, подлежащий проверке
    /// </summary>
    public class VerificationItem : VerificationItemBase
    {
        /// <summary>
        /// Doc type codes compared by exact string equality in IsAttachmentDocType, so "3" matches
        /// but " 3" or "03" does not.
        /// </summary>
        public const string DocTypeAttachment = "3";
        public const string DocTypeAttachmentAccounting = "10";
        /// <summary>
        /// Static readonly array, so its elements can still be replaced at run time; treat it as
        /// read-only.
        /// </summary>
        public static readonly string[] DocTypeAttachments = { DocTypeAttachment, DocTypeAttachmentAccounting };

        /// <summary>
        /// Возвращает или задает поток, содержащий данные об отчетности
        /// </summary>
        public Stream DocumentStream { get; set; }


        /// <summary>
        /// Возвращает или задает размер документа
        /// присутствует когда отчетность больше 10Мб и загружается пачкой. В въю пачку входят метроданные отчетности
        /// и документ там непосредственно не содержится
        /// </summary>
       public long DocumentStreamSize { get; set; }
        
        /// <summary>
        /// Возвращает или задает контент схемы
        /// </summary>
        public string SchemaContent { get; set; }


        /// <summary>
        /// Возвращает или задает тип кодировки документа отчетности
        /// </summary>
        public Encoding DocumentEncoding { get; set; }


        /// <summary>
        /// Признак, того что документ прошел проврку в onlineсервисе
        /// </summary>
        public bool IsValidatedDocument { get; set; }

        /// <summary>
        /// Set by the caller; nothing in this type reads it.
        /// </summary>
        public bool HasZippedImage { get; set; }

        /// <summary>
        /// Throws NullReferenceException when FileName is null. Culture-aware, case-insensitive:
        /// "REPORT.XML" counts as XML.
        /// </summary>
        public bool isXmlFormat() => FileName.EndsWith(".xml", System.StringComparison.CurrentCultureIgnoreCase);

        public ItemAdditionalParameters AdditionalParameters { get; set; }

        public DownLoadSource DownLoadSource { get; set; }

        /// <summary>
        /// Computed on each read from AdditionalParameters; the order of checks matters. Ignore
        /// wins over Secondary, so an attachment marked IgnoreLoadDocumentToBatch is Ignore. No
        /// parameters at all means Primary.
        /// </summary>
        public VerificationItemBatchPriority Priority
        {
            get
            {
                if (AdditionalParameters == null)
                {
                    return VerificationItemBatchPriority.Primary;
                }
                if (AdditionalParameters.IgnoreLoadDocumentToBatch)
                {
                    return VerificationItemBatchPriority.Ignore;
                }
                if (AdditionalParameters.IsAttachmentDocType)
                {
                    return VerificationItemBatchPriority.Secondary;
                }
                return VerificationItemBatchPriority.Primary;
            }
        }
    }

    public class ItemAdditionalParameters
    {
        public bool IgnoreLoadDocumentToBatch { get; set; }


        public string FormatCheckDocType { get; set; }

        public bool ForceDisableCheckPfr { get; set; }

        /// <summary>
        /// True only for a non-blank FormatCheckDocType equal to "3" or "10". The comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public bool IsAttachmentDocType
        {
            get
            {
                // Blank or null type means not an attachment, so the item falls back to Primary.
                if (string.IsNullOrWhiteSpace(FormatCheckDocType)) { return false; }

                return VerificationItem.DocTypeAttachments.Any(t => t.Equals(FormatCheckDocType));
               
            }
         }
    }

    public class VerificationItems : System.Collections.Generic.List<VerificationItem>
    {
        public BatchAdditionalParameters AdditionalParameters { get; set; }

        /// <summary>
        /// Returns a new list holding only Primary items. Secondary and Ignore items are dropped.
        /// The AdditionalParameters reference is shared, not copied. An empty result is possible.
        /// </summary>
        public VerificationItems GetPrimary()
        {
            var items = new VerificationItems
            {
                AdditionalParameters = AdditionalParameters
            };
            items.AddRange(this.Where(i => i.Priority == VerificationItemBatchPriority.Primary));
            return items;
        }
    }

    public class BatchAdditionalParameters
    {
        public bool IsCorrection { get; set; }
    }

    /// <summary>
    /// Declared order gives Primary = 0, so a default value means Primary. Reordering the members
    /// changes stored or compared numbers.
    /// </summary>
    public enum VerificationItemBatchPriority
    {
        Primary,
        Secondary,
        Ignore
    }

    /// <summary>
    /// Implicit values start at 0 (PackageImages); inserting members shifts the numbers of those
    /// after them.
    /// </summary>
    public enum DownLoadSource
    {
        PackageImages,
        Attachments,
        Documents
    }
}
