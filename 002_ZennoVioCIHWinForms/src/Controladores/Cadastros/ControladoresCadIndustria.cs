using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadProdutoAcabado
    {
        /// <summary>The finished or intermediate product with that code; null when there is none.</summary>
        public ProdutoAcabado ObterProdutoAcabado(string codigo)
        {
            return new FachadaCadastrosIndustria().Consultar<ProdutoAcabado>(codigo);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigo)
        {
            return new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigo);
        }
    }

    public class ControladorCadMateriaPrima
    {
        /// <summary>The raw material with that code; null when there is none.</summary>
        public MateriaPrima ObterMateriaPrima(string codigo)
        {
            return new FachadaCadastrosIndustria().Consultar<MateriaPrima>(codigo);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigo)
        {
            return new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigo);
        }
    }

    public class ControladorCadRefugo
    {
        /// <summary>The scrap item with that code, or a blank one.</summary>
        public Refugo ObterRefugoPorCodigo(long codigo)
        {
            return new FachadaCadastrosIndustria().Consultar<Refugo>(codigo) ?? new Refugo();
        }

        public ProdutoERP ObterProdutoERPPorCodigo(long codigo)
        {
            return new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigo.ToString());
        }
    }

    public class ControladorCadPlanoProducao
    {
        /// <summary>The plan with its work centres, stations and machines, or a blank plan (Codigo 0).</summary>
        public IPlanoProducao ObterPlanoProducaoPorCodigo(long codigo)
        {
            return new FachadaCadastrosIndustria().Consultar<PlanoProducao>(codigo) ?? new PlanoProducao();
        }
    }

    public class ControladorCadOperador
    {
        /// <summary>The active operator with that code, or a blank one (Codigo 0) when there is none or it is inactive.</summary>
        public Operador ObterOperador(long codigo)
        {
            Operador operador = new FachadaCadastrosIndustria().Consultar<Operador>(codigo);
            return operador != null && operador.Ativo ? operador : new Operador();
        }
    }
}
