namespace QUADARIO.Payroll.eSocial.Import.Enums
{
    /// <summary>
    /// The repeated groups that the GetSize methods of EventoEsocialService count.
    /// </summary>
    public enum FieldsEmployee
    {
        TRABALHADOR_DEPENDENTES,
        TRABALHADOR_CPF_SUBSTITUIDOS,
        TRABALHADOR_OBSERVACAO,
        OBSERVACOES,
        TREINAMENTOS_CAPACITACOES,
        DEMONSTRATIVO_VALORES_DEVIDO,
        DEMONSTRATIVO_INFORRA_ADVOGADOS,
        DEMONSTRATIVO_ESTAB_LOTE,
        DEMONSTRATIVO_DETALHE_VERBAS,
        PROCESSOS_JURIDICOS,
        REMUNERACAO_OUTRA_EMPRESA
    }
}
