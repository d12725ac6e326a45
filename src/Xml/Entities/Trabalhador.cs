using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class Trabalhador
    {
        public List<Dependente> Dependente { get; set; }
    }
}
