using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>An order taken on a device; stored as kind "MovimentacaoMbl".</summary>
    public class MovimentacaoMbl
    {
        public long Codigo { get; set; }
        /// <summary>The order's number on the device; with the seller it tells the same order apart when a file comes again.</summary>
        public long CodigoPedidoAparelho { get; set; }
        public Vendedor Vendedor { get; set; }
        public ClienteMbl Cliente { get; set; } = new ClienteMbl();
        public string Observacoes { get; set; }
        public List<ItemMovimentacaoMbl> Itens { get; set; } = new List<ItemMovimentacaoMbl>();
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }

    public class ItemMovimentacaoMbl
    {
        public ProdutoMbl Produto { get; set; }
        /// <summary>In the unit sold; times FatorConversao gives the stock unit.</summary>
        public decimal Quantidade { get; set; }
        public decimal FatorConversao { get; set; }
    }

    /// <summary>A product as an order item names it: the product's code as text.</summary>
    public class ProdutoMbl
    {
        public string Codigo { get; set; }
    }
}
