/*
 * Links a profile type to a course or a media item, with the registering user and date; both
 * resource keys are nullable, so one row can point at either kind.
 */
using Calvetro.Club.Domain.Enum;

namespace Calvetro.Club.Domain.Classes
{
    public class AcessoRecurso
    {
        public int Id { get; set; }
        public int? CursoId { get; set; }
        public int? MidiaId { get; set; }
        public eTipoPerfil Perfil { get; set; }
        public int UsuarioCadastroId { get; set; }

        public virtual Curso Curso { get; set; }
        public virtual Midia Midia { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }
    }
}
