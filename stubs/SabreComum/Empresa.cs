// Stand-in for the maker's common library: the company, its facade over the document store and
// the service that completes the session after the principal is prepared.
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using SabreComum.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.DataAccess;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;

namespace SabreComum.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IEmpresa
    {
        long Codigo { get; set; }
        /// <summary>The company code as the older programs pass it (text).</summary>
        string CodigoVb6 { get; set; }
        string Nome { get; set; }
        string Cnpj { get; set; }
        string InscricaoEstadual { get; set; }
        string Telefone { get; set; }
        string Endereco { get; set; }
        string Bairro { get; set; }
        Cidade Cidade { get; set; }
        string Versao { get; set; }
    }

    public class Estado
    {
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }

    public class Cidade
    {
        public string Nome { get; set; }
        public Estado Estado { get; set; } = new Estado();
    }
}

namespace SabreComum.PrototipoCriador.Interfaces.Fachada
{
    public interface IFachadaEmpresa
    {
        /// <summary>The company record, or null when there is none.</summary>
        IEmpresa Consultar(long codigo);
    }

    public interface IServicoPreparacaoContextoInicial
    {
        void InicieContextoAplicacao();
    }
}

namespace SabreComum.PrototipoCriador.Criadores.DominioProblema
{
    public class Empresa : IEmpresa
    {
        public long Codigo { get; set; }
        public string CodigoVb6 { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public Cidade Cidade { get; set; } = new Cidade();
        public string Versao { get; set; }
    }

    public static class CriadorConceitosEmpresa
    {
        public static IEmpresa CrieEmpresa()
        {
            return new Empresa();
        }
    }
}

namespace SabreComum.PrototipoCriador.Criadores.Fachada
{
    using SabreComum.PrototipoCriador.Criadores.DominioProblema;

    /// <summary>Reads the company from "Empresa.json" in its own folder of the store.</summary>
    public class FachadaEmpresa : IFachadaEmpresa
    {
        public IEmpresa Consultar(long codigo)
        {
            return new ColecaoDocumentos<Empresa>("Empresa", codigo.ToString()).ObterPorCodigo(codigo);
        }
    }

    public static class CriadorFachadaEmpresa
    {
        public static IFachadaEmpresa CrieFachadaEmpresa()
        {
            return new FachadaEmpresa();
        }
    }

    /// <summary>Replaces the session's logged company, known only by its code, with the stored record.</summary>
    public class ServicoPreparacaoContextoInicial : IServicoPreparacaoContextoInicial
    {
        public void InicieContextoAplicacao()
        {
            string chave = ConstantesSabre.ObtenhaInstancia().EmpresaLogada;
            var sessao = ContextoPrincipal.Principal.Sessao;
            var empresa = sessao.ObtenhaItem<IEmpresa>(chave);
            long codigo;
            if (empresa == null || !long.TryParse(empresa.CodigoVb6, out codigo))
                return;
            var registro = new FachadaEmpresa().Consultar(codigo);
            if (registro != null)
            {
                registro.CodigoVb6 = empresa.CodigoVb6;
                sessao.AdicioneItem(chave, registro);
            }
        }
    }

    public static class CriadorServicoPreparacaoContextoInicial
    {
        public static IServicoPreparacaoContextoInicial CrieServico()
        {
            return new ServicoPreparacaoContextoInicial();
        }
    }
}

namespace SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>A unit of measure of the ERP's products.</summary>
    public interface IUnidadeMedida
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        string Sigla { get; set; }
    }
}

namespace SabreSuite.SabreAutomacao.PrototipoCriador.Criadores.DominioProblema
{
    using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;

    /// <summary>The stored form of a unit of measure (the store writes it with its type name).</summary>
    public class UnidadeMedida : IUnidadeMedida
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }
}
