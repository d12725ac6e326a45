using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoRRA
    {
        public List<IdeAdv> IdeAdv { get; set; }
    }
}
