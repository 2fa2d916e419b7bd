/*
 * Resource kinds, VIDEO and ao_vivo, each with a Display name for showing.
 */
using System.ComponentModel.DataAnnotations;

namespace Calvetro.Club.Domain.Enums
{
    public enum eTipoRecurso
    {
        [Display(Name = "Vídeo")]
        VIDEO,
        [Display(Name = "Ao vivo")]
        ao_vivo
    }
}
