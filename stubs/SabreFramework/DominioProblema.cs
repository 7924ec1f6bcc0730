// Stand-in for the maker's framework (domain types shared by every program of the suite).
namespace SabreFramework.DominioProblema
{
    /// <summary>Outcome of a framework or controller operation.</summary>
    public class Retorno
    {
        public bool Status { get; set; }
        public string Mensagem { get; set; }
        /// <summary>Code of the record that the operation created or changed.</summary>
        public long CodigoRegistro { get; set; }

        public Retorno()
        {
        }

        public Retorno(bool status)
        {
            Status = status;
        }

        public Retorno(bool status, string mensagem)
        {
            Status = status;
            Mensagem = mensagem;
        }
    }
}

namespace SabreFramework.DominioProblema.Constantes
{
    /// <summary>Names shared by the framework and its programs.</summary>
    public class ConstantesSabre
    {
        private static readonly ConstantesSabre instancia = new ConstantesSabre();

        public static ConstantesSabre ObtenhaInstancia()
        {
            return instancia;
        }

        /// <summary>Session key of the logged company (an IEmpresa).</summary>
        public string EmpresaLogada { get { return "EmpresaLogada"; } }
    }
}
