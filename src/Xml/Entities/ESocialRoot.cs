namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    /// <summary>
    /// Bound from the JSON that SerializeXmlNode makes of the event XML: element names match the
    /// properties case-insensitively, attributes come as keys with an '@'.
    /// </summary>
    public class ESocialRoot
    {
        public ESocial ESocial { get; set; }
    }
}
