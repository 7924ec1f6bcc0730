/*
 * A control type register entry: just a code and a name.
 */
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class TipoControle : ICadastro
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
    }
}
