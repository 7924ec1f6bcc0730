using System.Linq;
using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.FachadaPersistencia.Cadastros
{
    /// <summary>The ERP's master product register ("ProdutoERP.json"); no screen of this program changes it.</summary>
    public class FachadaProdutoERP
    {
        /// <summary>The product with the code, or an empty product (no code, no units) when there is none.</summary>
        public ProdutoERP ObterProdutoERPPorCodigo(string codigo)
        {
            string procurado = (codigo ?? "").Trim();
            return new ColecaoDocumentos<ProdutoERP>().ObterTodos().FirstOrDefault(p => p.Codigo == procurado) ?? new ProdutoERP();
        }
    }
}
