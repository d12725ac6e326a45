/*
 * Runs one eSocial event through EventoEsocialService from the command line. The Base64 text in
 * the file named by args[0] goes to the constructor, which sets ErrorDecode when it cannot decode
 * it. Otherwise RunProcess reads the event, and the getters print its type, version, date and Id.
 * Events flagged IgnoreEvent stop there. For the rest, every FieldsEmployee group is counted
 * through the GetSize method that matches the event, then the service is written out as JSON and
 * any log lines are printed.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Enums;
using QUADARIO.Payroll.eSocial.Import.Util;
using QUADARIO.Payroll.eSocial.Import.Xml;

namespace QUADARIO.Payroll.eSocial.Import.Example
{
    /// <summary>
    /// Does the import's part for one event: the file named on the command line holds the Base64
    /// text of one eSocial event XML, and what the library reads of it is printed.
    /// </summary>
    internal static class Program
    {
        static int Main(string[] args)
        {
            var service = new EventoEsocialService(File.ReadAllText(args[0]));

            // ErrorDecode is set by the constructor alone, so it is checked before RunProcess; the
            // log holds the reason.
            if (service.ErrorDecode)
            {
                Console.WriteLine("The input could not be decoded.");
                Console.Write(LogService.GetAllLog());
                return 1;
            }

            service.RunProcess();
            Console.WriteLine($"Evento: {service.GetEvento()}");
            Console.WriteLine($"Versao: {service.GetVersionEvent()}");
            Console.WriteLine($"Data: {service.GetDateEvento():yyyy-MM-dd}");
            Console.WriteLine($"Id: {service.GetIdEvent()}");

            if (service.IgnoreEvent)
            {
                Console.WriteLine("The event is not imported.");
                return 0;
            }

            // The default arm serves evtTSVTermino; each GetSize method takes the group and an
            // index path, which may be null.
            Func<FieldsEmployee, int[], int> getSize = service.GetEvento() switch
            {
                TypeEvent.evtAdmissao => service.GetSizeEvtAdmissao,
                TypeEvent.evtAltCadastral => service.GetSizeEvtCadastral,
                TypeEvent.evtAltContratual => service.GetSizeEvtContratual,
                TypeEvent.evtTSVInicio => service.GetSizeTsvInicio,
                TypeEvent.evtTSVAltContr => service.GetSizeTsvContratual,
                _ => service.GetSizeTsvTermino
            };
            var termino = service.GetEvento() == TypeEvent.evtTSVTermino;
            // These evtTSVTermino groups sit inside a dmDev, so they are counted by index below.
            var indexed = new[] { FieldsEmployee.DEMONSTRATIVO_INFORRA_ADVOGADOS, FieldsEmployee.DEMONSTRATIVO_ESTAB_LOTE, FieldsEmployee.DEMONSTRATIVO_DETALHE_VERBAS };

            foreach (var field in Enum.GetValues<FieldsEmployee>())
            {
                if (!termino || Array.IndexOf(indexed, field) < 0)
                    Console.WriteLine($"{field}: {getSize(field, null)}");
            }

            // This is the number of dmDev entries, used as the bound for the first index; other
            // events skip the indexed loop.
            var dmDev = termino ? getSize(FieldsEmployee.DEMONSTRATIVO_VALORES_DEVIDO, null) : 0;

            for (int i = 0; i < dmDev; i++)
            {
                Console.WriteLine($"dmDev {i} {indexed[0]}: {getSize(indexed[0], new[] { i })}");
                var estabLot = getSize(indexed[1], new[] { i });
                Console.WriteLine($"dmDev {i} {indexed[1]}: {estabLot}");

                // The index path {i, j} selects dmDev i and then its ideEstabLot j, both
                // zero-based.
                for (int j = 0; j < estabLot; j++)
                    Console.WriteLine($"dmDev {i} ideEstabLot {j} {indexed[2]}: {getSize(indexed[2], new[] { i, j })}");
            }

            Console.WriteLine(JsonConvert.SerializeObject(service, Formatting.Indented));

            if (LogService.GetCountLog() > 0)
                Console.Write(LogService.GetAllLog());

            return 0;
        }
    }
}
