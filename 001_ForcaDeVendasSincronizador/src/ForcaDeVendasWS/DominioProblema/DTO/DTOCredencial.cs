using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendasWS.DominioProblema.DTO
{
    /// <summary>
    /// What a device sends to identify itself: the user and company it works for, and the device's
    /// own key, model and description.
    /// </summary>
    public class DTOCredencial
    {
        public string Login { get; set; }
        public long CodigoUsuario { get; set; }
        public long CodigoEmpresa { get; set; }
        public string ChaveAutenticacao { get; set; }
        public string Modelo { get; set; }
        public string Descricao { get; set; }

        public Aparelho ToAparelhoMbl()
        {
            return new Aparelho { ChaveAutenticacao = ChaveAutenticacao, Modelo = Modelo, Descricao = Descricao };
        }
    }
}
