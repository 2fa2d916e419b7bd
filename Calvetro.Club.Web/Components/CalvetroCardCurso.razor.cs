/*
 * Course card that opens the course detail page when clicked and passes clicked tags up to the
 * parent through FiltrarPorTagId.
 */
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardCurso
    {
        [Parameter] public CursoDTO Curso { get; set; }

        [Parameter] public EventCallback<TagDTO> FiltrarPorTagId { get; set; }

        [Inject] private NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// A null id sends the user to /curso/detalhe/0.
        /// </summary>
        private void HandleCardClick(int? id) => NavigationManager.NavigateTo($"/curso/detalhe/{id.GetValueOrDefault()}");

        private async Task HandleTagClick(TagDTO tag) => await FiltrarPorTagId.InvokeAsync(tag);
    }
}
