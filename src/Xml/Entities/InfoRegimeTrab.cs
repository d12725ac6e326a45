/*
 * Binds infoRegimeTrab, the path down to infoCeletista and its dtAdm.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoRegimeTrab
    {
        public InfoCeletista InfoCeletista { get; set; }
    }
}
