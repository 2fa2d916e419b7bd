/*
 * Holds the parameters for a course detail card: a course id and the course data.
 */
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardDetalhe: ComponentBase
    {
        [Parameter] public int cursoId { get; set; }
        [Parameter] public CursoDTO Curso {  get; set; }
    }
}
