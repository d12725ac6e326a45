using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class DmDev
    {
        public InfoRRA InfoRRA { get; set; }
        public List<IdeEstabLot> IdeEstabLot { get; set; }
    }
}
