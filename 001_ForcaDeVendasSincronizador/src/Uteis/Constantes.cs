/*
 * Fixed locations under one root folder for pending and finished files, the import log and the
 * synchronizer settings, plus the status strings written into log entries.
 */
namespace ForcaDeVendas.Sincronizador.Uteis
{
    public static class Constantes
    {
        public const string pathPrincipal = @"C:\SABRE\ForcaDeVendas\";
        public const string caminhoArquivosPendentes = @"C:\SABRE\ForcaDeVendas\ArquivosPendentes";
        public const string caminhoArquivosConcluidos = @"C:\SABRE\ForcaDeVendas\ArquivosConcluidos";
        public const string arquivoLogImportacoes = @"C:\SABRE\ForcaDeVendas\LogImportacoes.xml";
        public const string arquivoConfiguracoesSincronizador = @"C:\SABRE\ForcaDeVendas\ConfiguracoesSincronizador.xml";
        /// <summary>
        /// Statuses are matched by exact string equality when logging: failure and success each
        /// raise a toast, while alert is only recorded.
        /// </summary>
        public const string falhaImportacao = "Falha!";
        public const string alertaImportacao = "Alerta!";
        public const string sucessoImportacao = "Sucesso!";
    }
}
