/*
 * Exercises EventoEsocialService end to end. Read builds a minimal eSocial XML for one event,
 * Base64-encodes it and runs RunProcess. Each test then checks what the getters, IgnoreEvent,
 * ErrorDecode or a GetSize method report. The Theory covers the six recognized events, each with a
 * dated body. Other tests cover a leading byte order mark, an unknown event name, undecodable
 * input, group counts for one and for many occurrences, and the shape of the serialized service.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUADARIO.Payroll.eSocial.Import.Enums;
using QUADARIO.Payroll.eSocial.Import.Util;
using QUADARIO.Payroll.eSocial.Import.Xml;
using Xunit;

// LogService keeps one static log, so tests that write it must not run beside those that read it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADARIO.Payroll.eSocial.Import.Tests
{
    public class EventoEsocialServiceTests
    {
        #region HELPERS

        /// <summary>
        /// The namespace ends in the event name and version, which the service reads. The event
        /// element carries Id="ID1", which GetIdEvent returns. The XML is UTF-8 encoded and then
        /// Base64-encoded, the form the constructor expects, and bom, when given, goes ahead of the
        /// root element.
        /// </summary>
        static EventoEsocialService Read(string evento, string body, string versao = "v_S_01_02_00", string bom = "")
        {
            var xml = $"{bom}<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/{evento}/{versao}\"><{evento} Id=\"ID1\">{body}</{evento}></eSocial>";
            var service = new EventoEsocialService(Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)));
            service.RunProcess();
            return service;
        }

        /// <summary>
        /// Shared by the Theory row and the count test; an evtAdmissao body places it under
        /// vinculo/infoRegimeTrab/infoCeletista.
        /// </summary>
        const string DtAdm = "<dtAdm>2024-01-02</dtAdm>";

        #endregion

        /// <summary>
        /// Each row nests the event's date element where that event keeps it, so a passing row
        /// shows the date is read from the right path; the versions vary to check the namespace's
        /// last segment.
        /// </summary>
        [Theory]
        [InlineData(TypeEvent.evtAdmissao, "v_S_01_02_00", "<vinculo><infoRegimeTrab><infoCeletista>" + DtAdm + "</infoCeletista></infoRegimeTrab></vinculo>")]
        [InlineData(TypeEvent.evtAltCadastral, "v_S_01_03_00", "<alteracao><dtAlteracao>2024-01-02</dtAlteracao></alteracao>")]
        [InlineData(TypeEvent.evtAltContratual, "v_S_01_01_00", "<altContratual><dtAlteracao>2024-01-02</dtAlteracao></altContratual>")]
        [InlineData(TypeEvent.evtTSVInicio, "v_S_01_02_00", "<infoTSVInicio><dtInicio>2024-01-02</dtInicio></infoTSVInicio>")]
        [InlineData(TypeEvent.evtTSVAltContr, "v_S_01_03_00", "<infoTSVAlteracao><dtAlteracao>2024-01-02</dtAlteracao></infoTSVAlteracao>")]
        [InlineData(TypeEvent.evtTSVTermino, "v_S_01_02_00", "<infoTSVTermino><dtTerm>2024-01-02</dtTerm></infoTSVTermino>")]
        public void RunProcessReadsTypeVersionDateAndId(TypeEvent evento, string versao, string body)
        {
            var service = Read(evento.ToString(), body, versao);

            Assert.Equal(evento, service.GetEvento());
            Assert.Equal(Enum.Parse<VersaoEsocial>(versao), service.GetVersionEvent());
            Assert.Equal(new DateTime(2024, 1, 2), service.GetDateEvento());
            Assert.Equal("ID1", service.GetIdEvent());
            Assert.False(service.IgnoreEvent);
        }

        [Fact]
        public void AByteOrderMarkBeforeTheXmlIsRead()
        {
            var service = Read("evtTSVInicio", "<infoTSVInicio><dtInicio>2024-01-02</dtInicio></infoTSVInicio>", bom: "\uFEFF");

            Assert.Equal(TypeEvent.evtTSVInicio, service.GetEvento());
            Assert.Equal(new DateTime(2024, 1, 2), service.GetDateEvento());
        }

        [Fact]
        public void UnknownEventIsIgnoredAndBadInputIsAnErrorDecode()
        {
            // evtDeslig has no TypeEvent member; for it the test expects IgnoreEvent and an empty
            // Id.
            var deslig = Read("evtDeslig", "<infoDeslig><dtDeslig>2024-01-02</dtDeslig></infoDeslig>");
            Assert.True(deslig.IgnoreEvent);
            Assert.Equal(string.Empty, deslig.GetIdEvent());

            // The log is cleared first so that only the constructor below writes to it. The space
            // and '!' are not Base64 characters, and ErrorDecode is already set without
            // RunProcess.
            LogService.ClearLog();
            var broken = new EventoEsocialService("not base64!");
            Assert.True(broken.ErrorDecode);
            Assert.Contains("Erro decoder base64", LogService.GetAllLog());
        }

        [Fact]
        public void GetSizeCountsTheGroupsOfEachEvent()
        {
            // In evtAdmissao, dependente is counted under trabalhador, and TRABALHADOR_OBSERVACAO
            // counts the observacoes under vinculo/infoContrato.
            var admissao = Read("evtAdmissao", "<trabalhador><dependente/><dependente/></trabalhador><vinculo><infoContrato><observacoes/><observacoes/></infoContrato><infoRegimeTrab><infoCeletista>" + DtAdm + "</infoCeletista></infoRegimeTrab></vinculo>");
            Assert.Equal(2, admissao.GetSizeEvtAdmissao(FieldsEmployee.TRABALHADOR_DEPENDENTES));
            Assert.Equal(2, admissao.GetSizeEvtAdmissao(FieldsEmployee.TRABALHADOR_OBSERVACAO));

            var cadastral = Read("evtAltCadastral", "<alteracao><dtAlteracao>2024-01-02</dtAlteracao><dadosTrabalhador><dependente/><dependente/></dadosTrabalhador></alteracao>");
            Assert.Equal(2, cadastral.GetSizeEvtCadastral(FieldsEmployee.TRABALHADOR_DEPENDENTES));

            // Here infoContrato sits directly under altContratual, as AltContratual binds it; the
            // sibling vinculo holds no groups.
            var contratual = Read("evtAltContratual", "<altContratual><dtAlteracao>2024-01-02</dtAlteracao><vinculo><tpRegPrev>1</tpRegPrev></vinculo><infoContrato><observacoes/><observacoes/><treiCap/><treiCap/></infoContrato></altContratual>");
            Assert.Equal(2, contratual.GetSizeEvtContratual(FieldsEmployee.OBSERVACOES));
            Assert.Equal(2, contratual.GetSizeEvtContratual(FieldsEmployee.TREINAMENTOS_CAPACITACOES));

            var tsvInicio = Read("evtTSVInicio", "<trabalhador><dependente/><dependente/></trabalhador><infoTSVInicio><dtInicio>2024-01-02</dtInicio></infoTSVInicio>");
            Assert.Equal(2, tsvInicio.GetSizeTsvInicio(FieldsEmployee.TRABALHADOR_DEPENDENTES));
        }

        [Fact]
        public void GetSizeTsvTerminoCountsInsideTheIndexedDmDev()
        {
            // Two dmDev. The first has two ideEstabLot and no infoRRA. The second has two ideAdv
            // and three ideEstabLot, the middle one with three detVerbas. procJudTrab and
            // remunOutrEmpr occur twice each.
            var termino = Read("evtTSVTermino", "<infoTSVTermino><dtTerm>2024-01-02</dtTerm><verbasResc>"
                + "<dmDev><ideEstabLot/><ideEstabLot/></dmDev>"
                + "<dmDev><infoRRA><ideAdv/><ideAdv/></infoRRA><ideEstabLot/><ideEstabLot><detVerbas/><detVerbas/><detVerbas/></ideEstabLot><ideEstabLot/></dmDev>"
                + "<procJudTrab/><procJudTrab/><infoMV><remunOutrEmpr/><remunOutrEmpr/></infoMV></verbasResc></infoTSVTermino>");

            Assert.Equal(2, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_VALORES_DEVIDO));
            // The first index picks the dmDev, zero-based: dmDev 0 has no infoRRA and gives 0,
            // while dmDev 1 gives 2.
            Assert.Equal(0, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_INFORRA_ADVOGADOS, new[] { 0 }));
            Assert.Equal(2, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_INFORRA_ADVOGADOS, new[] { 1 }));
            Assert.Equal(2, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_ESTAB_LOTE, new[] { 0 }));
            Assert.Equal(3, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_ESTAB_LOTE, new[] { 1 }));
            // Path {1, 1} is dmDev 1, ideEstabLot 1, which holds the three detVerbas.
            Assert.Equal(3, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_DETALHE_VERBAS, new[] { 1, 1 }));
            Assert.Equal(2, termino.GetSizeTsvTermino(FieldsEmployee.PROCESSOS_JURIDICOS));
            Assert.Equal(2, termino.GetSizeTsvTermino(FieldsEmployee.REMUNERACAO_OUTRA_EMPRESA));
        }

        [Fact]
        public void GroupsThatOccurOnceCountAsOne()
        {
            // Every group appears once, so SerializeXmlNode emits an object rather than an array;
            // SingleOrListConverter turns it into a list of one, giving 1 at each level.
            var termino = Read("evtTSVTermino", "<infoTSVTermino><dtTerm>2024-01-02</dtTerm><verbasResc>"
                + "<dmDev><ideDmDev>1</ideDmDev><infoRRA><ideAdv><nrInsc>1</nrInsc></ideAdv></infoRRA><ideEstabLot><detVerbas/></ideEstabLot></dmDev>"
                + "<procJudTrab/><infoMV><remunOutrEmpr/></infoMV></verbasResc></infoTSVTermino>");

            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_VALORES_DEVIDO));
            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_INFORRA_ADVOGADOS, new[] { 0 }));
            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_ESTAB_LOTE, new[] { 0 }));
            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.DEMONSTRATIVO_DETALHE_VERBAS, new[] { 0, 0 }));
            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.PROCESSOS_JURIDICOS));
            Assert.Equal(1, termino.GetSizeTsvTermino(FieldsEmployee.REMUNERACAO_OUTRA_EMPRESA));
        }

        [Fact]
        public void SerializingTheServiceGivesOnlyEventoEsocial()
        {
            var service = Read("evtTSVTermino", "<infoTSVTermino><dtTerm>2024-01-02</dtTerm></infoTSVTermino>");

            // The service serializes to EventoEsocial alone, and Evento is written as the enum's
            // number, which the int cast compares.
            var json = JObject.Parse(JsonConvert.SerializeObject(service));

            Assert.Equal(new[] { "EventoEsocial" }, json.Properties().Select(p => p.Name));
            Assert.Equal((int)TypeEvent.evtTSVTermino, (int)json["EventoEsocial"]["Evento"]);
        }
    }
}
