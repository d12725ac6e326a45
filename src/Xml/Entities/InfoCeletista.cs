/*
 * Binds infoCeletista; DtAdm keeps the dtAdm element's text unparsed.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoCeletista
    {
        public string DtAdm { get; set; }
    }
}
