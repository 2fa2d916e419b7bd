/*
 * Generic search card: the parent supplies the items of type TItem, an isCurso flag, and a
 * callback that receives the search text as a string.
 */
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardPesquisa<TItem>
    {
        [Parameter]
        public EventCallback<string> OnPesquisarTexto { get; set; }

        [Parameter]
        public List<TItem> ListaDeItens { get; set; } = new List<TItem>();

        [Parameter]
        public bool isCurso { get; set; } = false;
    }
}
