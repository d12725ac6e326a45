/*
 * Binds infoTSVAlteracao; DtAlteracao keeps the dtAlteracao element's text unparsed.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoTSVAlteracao
    {
        public string DtAlteracao { get; set; }
    }
}
