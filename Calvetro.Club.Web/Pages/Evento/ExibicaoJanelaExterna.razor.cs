/*
 * Serves /evento/reuniao/{id} under MainLayoutWithoutMenu, binding the integer route id to Id.
 */
using Calvetro.Club.Web.Shared;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Pages.Evento
{
    [Layout(typeof(MainLayoutWithoutMenu))]
    [Route("/evento/reuniao/{id:int}")]
    public partial class ExibicaoJanelaExterna : ComponentBase
    {
        [Parameter]
        public int Id { get; set; }
    }
}
