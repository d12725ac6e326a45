/*
 * Binds vinculo: the contract groups, and the regime path to dtAdm.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class Vinculo
    {
        public InfoContrato InfoContrato { get; set; }
        public InfoRegimeTrab InfoRegimeTrab { get; set; }
    }
}
