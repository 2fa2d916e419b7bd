/*
 * Draws the main section tabs and navigates when one is clicked. OnInitializedAsync fills tabs
 * with four fixed entries, marks index 1 as active and reads the AbaRecomendacoesInvisible flag
 * from local storage. That flag decides whether the Recomendações tab is hidden and how wide the
 * tab bar is. Each click reads the flag again, records the clicked index and routes in place
 * without reloading the page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MatBlazor;
using Microsoft.AspNetCore.Components.Web;
using Blazored.LocalStorage;
using Calvetro.Club.Web.Pages.Master;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Components;
public class CalvetroTab : CalvetroPage
{
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private Microsoft.Extensions.Configuration.IConfiguration _configuration { get; set; } = null!;
    [Inject] private Blazored.LocalStorage.ILocalStorageService localStorage { get; set; } = null!;
    [Inject] private System.Net.Http.HttpClient _httpClient { get; set; } = null!;

    /// <summary>
    /// The entries are listed with indexes 0 to 3 matching their list positions; index 0 is the
    /// Recomendações tab, which the render code can hide.
    /// </summary>
    public List<TabItem> tabs = new List<TabItem>();
    public int activeTabIndex = 0;
    public bool AbaRecomendacoesInvisible = false;

    public class TabItem
    {
        public string Label { get; set; }
        public string url { get; set; }
        public int index { get; set; }

        public TabItem()
        { }

        public TabItem(string Label, string url, int index)
        {
            this.Label = Label;
            this.url = url;
            this.index = index;
        }
    }

    private async Task NavigatetoPage(string url, int index)
    {
        AbaRecomendacoesInvisible = await localStorage.GetItemAsync<bool>("AbaRecomendacoesInvisible");
        activeTabIndex = index;
        NavigationManager.NavigateTo(url, false);
    }

    protected override async Task OnInitializedAsync()
    {
        tabs = new List<TabItem>
        {
            new TabItem("Recomendações", "/lista/recomendacoes", 0),
            new TabItem("Próximos Eventos", "/evento/lista/futuros", 1),
            new TabItem("Cursos", "/curso/lista", 2),
            new TabItem("Eventos Passados", "/evento/lista/passados", 3),
        };
        // This overrides the field default of 0, so Próximos Eventos opens selected even though
        // Recomendações comes first in the list.
        activeTabIndex = 1;
        AbaRecomendacoesInvisible = await localStorage.GetItemAsync<bool>("AbaRecomendacoesInvisible");
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MatTabGroup>(0);
        __builder.AddAttribute(1, "ActiveIndex", activeTabIndex);
        __builder.AddAttribute(2, "id", "tab-group");
        // For example, with the flag true the group gets sem-aba-recomendacoes and a 40% tab bar,
        // since one tab is hidden; with the flag false it gets aba-recomendacoes and a 60% bar.
        // The Any check passes only once tabs holds an index 0 entry.
        __builder.AddAttribute(3, "class", 
              tabs.Any(tab => tab.index == 0) && AbaRecomendacoesInvisible ?
             "sem-aba-recomendacoes div-tab-group" : "aba-recomendacoes div-tab-group");
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) => {
            foreach (var tab in tabs)
            {
                __builder2.OpenComponent<MatTab>(5);
                // Each foreach iteration has its own tab variable, so every lambda navigates to
                // the url and index of the tab it was made for.
                __builder2.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.NavigatetoPage(tab.url, tab.index)));
                __builder2.AddAttribute(7, "id", tab.index == 3 ? "inline-tooltip" : (tab.index == 0 ? "id-invisible" : ""));
                // While the flag is true, tab 0 is hidden with display none but stays in the list,
                // so the other tabs keep their indexes.
                __builder2.AddAttribute(8, "class", tab.index == 0 && AbaRecomendacoesInvisible ? "invisible-class" : "");
                __builder2.AddAttribute(9, "LabelContent", (RenderFragment)((__builder3) => {
                    __builder3.AddContent(10, tab.Label);
                }
                ));
                __builder2.CloseComponent();
            }
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(11, "\n\n\n");
        __builder.AddMarkupContent(12, @"<style>
    .invisible-class {
        display: none;
        visibility: hidden;
    }

    .aba-recomendacoes .mdc-tab-bar {
        width: 60%;
    }

    .sem-aba-recomendacoes .mdc-tab-bar {
        width: 40%;
    }

    .div-tab-group {
        margin-bottom: 30px;
        background-color: white;
        border-bottom: 1px solid #ccc;
        box-shadow: 0 2px 4px rgba(0, 0, 0, 0.2);
    }

    .mat-tab-group-align-left .mat-tab-labels {
        justify-content: flex-start;
    }

    .mdc-tab--active .mdc-tab__text-label {
        color: #000;
    }

    .mdc-tab-indicator .mdc-tab-indicator__content--underline {
        border-color: #F5845E;
    }

    .mdc-tab__ripple::before, .mdc-tab__ripple::after {
        background-color: inherit;
    }
</style>");
    }
}
