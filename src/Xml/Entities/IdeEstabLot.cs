using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class IdeEstabLot
    {
        public List<DetVerbas> DetVerbas { get; set; }
    }
}
