using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoMV
    {
        public List<RemunOutrEmpr> RemunOutrEmpr { get; set; }
    }
}
