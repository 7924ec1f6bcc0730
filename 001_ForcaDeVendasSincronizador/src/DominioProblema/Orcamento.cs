using System;
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendas.DominioProblema
{
    /// <summary>The ERP's quote made from a device order; stored as kind "Orcamento".</summary>
    public class Orcamento
    {
        public long Codigo { get; set; }
        public long CodigoMovimentacao { get; set; }
        public DateTime DataHora { get; set; }
        public Vendedor Vendedor { get; set; }
        public ClienteMbl Cliente { get; set; }
        public string Observacoes { get; set; }
        public List<ItemMovimentacaoMbl> Itens { get; set; } = new List<ItemMovimentacaoMbl>();
        /// <summary>Some item was short of stock: the quote waits instead of going to billing.</summary>
        public bool SemEstoque { get; set; }
        public bool SeparacaoMercadoria { get; set; }
    }
}
