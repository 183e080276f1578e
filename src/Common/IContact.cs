namespace RalleTro.TTC.Common.BE.ContactList
{
    /// <summary>
    /// Контакт из списка контактов
    /// </summary>
    public interface IContact
    {
    }
}
