/*
 * Binds infoTSVTermino: the dtTerm text and the verbasResc groups.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoTSVTermino
    {
        public string DtTerm { get; set; }
        public VerbasResc VerbasResc { get; set; }
    }
}
