using System.Linq;
using ForcaDeVendas.DominioProblema;
using SabreFramework.DataAccess;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    /// <summary>The company's sales parameters and the products' stock.</summary>
    public class FachadaFonteDados
    {
        public bool TrabalhaComEstoqueNegativo(long codigoEmpresa)
        {
            return Parametros(codigoEmpresa.ToString()).TrabalhaComEstoqueNegativo;
        }

        public bool ImportarVendaDiretoParaFaturamento()
        {
            return Parametros(ConexaoDocumentos.EmpresaAtiva).ImportarVendaDiretoParaFaturamento;
        }

        public bool TrabalhaComSeparacaoMercadoria()
        {
            return Parametros(ConexaoDocumentos.EmpresaAtiva).TrabalhaComSeparacaoMercadoria;
        }

        /// <summary>Stock of the product whose code is the given text; 0 when there is no such product.</summary>
        public decimal ObtenhaQuantidadeNoEstoque(string codigoProduto)
        {
            var produto = new ColecaoDocumentos<Produto>().ObterTodos().FirstOrDefault(p => p.Codigo.ToString() == codigoProduto);
            return produto == null ? 0 : produto.QuantidadeEstoque;
        }

        /// <summary>A company without a parameters record works with every option off.</summary>
        private ParametrosEmpresa Parametros(string codigoEmpresa)
        {
            return new ColecaoDocumentos<ParametrosEmpresa>("ParametrosEmpresa", codigoEmpresa).ObterTodos().FirstOrDefault() ?? new ParametrosEmpresa();
        }
    }
}
