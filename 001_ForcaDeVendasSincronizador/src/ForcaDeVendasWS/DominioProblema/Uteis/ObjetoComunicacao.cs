namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    /// <summary>
    /// One message between device and server: the device's credential (a DTOCredencial) and the
    /// object it carries.
    /// </summary>
    public class ObjetoComunicacao
    {
        public object ObjetoAutenticacao { get; set; }
        public object ObjetoRetorno { get; set; }
    }
}
