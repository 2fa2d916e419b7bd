using Microsoft.AspNetCore.Components;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Web.Pages.Evento
{
    [Route("/evento/lista/futuros")]
    public partial class ListaFuturos : ComponentBase
    {

    }
}
