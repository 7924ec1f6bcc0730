namespace ForcaDeVendas.DominioProblema
{
    /// <summary>A seller; stored as kind "Vendedor".</summary>
    public class Vendedor
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>A product and its stock, in the stock unit; stored as kind "Produto".</summary>
    public class Produto
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal QuantidadeEstoque { get; set; }
    }

    /// <summary>The company's sales parameters; stored as kind "ParametrosEmpresa", under the company's code.</summary>
    public class ParametrosEmpresa
    {
        public long Codigo { get; set; }
        public bool TrabalhaComEstoqueNegativo { get; set; }
        public bool ImportarVendaDiretoParaFaturamento { get; set; }
        public bool TrabalhaComSeparacaoMercadoria { get; set; }
    }
}
