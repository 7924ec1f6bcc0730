namespace ForcaDeVendas.Sincronizador.Uteis
{
    /// <summary>The synchronizer's settings, kept as XML in Constantes.arquivoConfiguracoesSincronizador.</summary>
    public class ConfiguracoesSincronizador
    {
        /// <summary>Seconds between two scans of the pending folder.</summary>
        public int IntervaloSegundos { get; set; } = 60;
    }
}
