using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoContrato
    {
        public List<Observacoes> Observacoes { get; set; }
        public List<TreiCap> TreiCap { get; set; }
    }
}
