namespace ForcaDeVendas.DominioProblema.Enumeradores
{
    public enum ESituacaoIntegracao
    {
        /// <summary>Received from a device and stored.</summary>
        ImportadoMBLMDW,
        /// <summary>An order whose ERP quote has been created.</summary>
        ExportadoERP
    }
}
