/*
 * Card component that takes a single course as its only parameter.
 */
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCard : ComponentBase
    {
        [Parameter] public CursoDTO curso { get; set; }
    }
}
