/*
 * Binds altContratual: its change date text and the infoContrato block with its groups.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class AltContratual
    {
        public string DtAlteracao { get; set; }
        public InfoContrato InfoContrato { get; set; }
    }
}
