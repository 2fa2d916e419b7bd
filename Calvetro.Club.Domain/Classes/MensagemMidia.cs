/*
 * A join row linking a message to a media item, with company, registering user and creation date;
 * both keys are required ints.
 */
namespace Calvetro.Club.Domain.Classes
{
    public class MensagemMidia
    {
        public int Id { get; set; }
        public int? EmpresaId { get; set; }
        public int MensagemId { get; set; }
        public int MidiaId { get; set; }
        public int UsuarioCadastroId { get; set; }

        public virtual Mensagem Mensagem { get; set; }
        public virtual Midia Midia { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }

    }
}
