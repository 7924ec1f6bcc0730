using System;
using System.Collections.Generic;

namespace ForcaDeVendas.Sincronizador.Uteis
{
    /// <summary>The import log, kept as XML in Constantes.arquivoLogImportacoes.</summary>
    public class LogImportacoes
    {
        public List<ItemImportacao> ItemImportacao { get; set; } = new List<ItemImportacao>();
    }

    public class ItemImportacao
    {
        public DateTime DataHora { get; set; }
        /// <summary>"Sucesso!", "Alerta!" or "Falha!".</summary>
        public string Status { get; set; }
        public string Detalhes { get; set; }
    }
}
