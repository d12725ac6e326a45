/*
 * Binds infoTSVInicio; DtInicio keeps the dtInicio element's text unparsed.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoTSVInicio
    {
        public string DtInicio { get; set; }
    }
}
