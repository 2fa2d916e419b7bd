/*
 * Provides a text box and a Buscar button that hand the typed text to the parent. The input is
 * bound to searchText through its change event, so the value updates when the field commits a
 * change and not on each keystroke. Clicking the button empties ListaDeItens and then raises
 * OnPesquisarTexto with the current text; the search itself is left to the parent.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using MatBlazor;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;

namespace Calvetro.Club.Web.Components;
public class CalvetroSearch<TItem> : ComponentBase
{
    [Parameter] public List<TItem> ListaDeItens { get; set; } = new List<TItem>();
    [Parameter] public string searchText { get; set; }
    [Parameter] public EventCallback<string> OnPesquisarTexto { get; set; }
    [Parameter] public bool isMuralPerguntas { get; set; }
    [Parameter] public bool isCurso { get; set; }

    private async Task Pesquisar()
    {
        // Clears the same list instance the parent passed in, so the parent's old results are gone
        // before its handler runs and refills them.
        ListaDeItens.Clear();
        await OnPesquisarTexto.InvokeAsync(searchText);
    }

    private string BuscarTexto()
    {
        // isMuralPerguntas is checked first, so when both flags are true the placeholder reads
        // "Buscar perguntas"; when neither is set it falls back to the events text.
        if (isMuralPerguntas)
        {
            return "Buscar perguntas";
        }
        if (isCurso)
        {
            return "Buscar cursos";
        }
        return "Buscar eventos";
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "search-bar");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "col-md-3");
        __builder.OpenElement(4, "input");
        __builder.AddAttribute(5, "type", "text");
        __builder.AddAttribute(6, "class", "form-control");
        __builder.AddAttribute(7, "placeholder", BuscarTexto());
        __builder.AddAttribute(8, "maxlength", "100");
        __builder.AddAttribute(9, "value", BindConverter.FormatValue(searchText));
        __builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, __value => searchText = __value, searchText));
        __builder.SetUpdatesAttributeName("value");
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\n        ");
        __builder.OpenElement(12, "button");
        __builder.AddAttribute(13, "id", "btn");
        __builder.AddAttribute(14, "class", "btn btn-primary");
        __builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Pesquisar));
        __builder.AddContent(16, "Buscar");
        __builder.CloseElement();
        __builder.CloseElement();
        
        // Because maxlength 100 stops typing at 100 characters, this normally fires at exactly
        // 100. A null searchText makes the comparison false, so no warning is shown.
        if (searchText?.Length >= 100)
        {
            __builder.AddMarkupContent(17, "<span class=\"span-aviso\">O limite de caracteres foi atingido</span>");
        }

        __builder.CloseElement();
        __builder.AddMarkupContent(18, "\n\n\n");
        __builder.AddMarkupContent(19, @"<style>
    .form-control {
        margin-right: 5px;
    }

    .col-md-3 {
        display: flex;
        width: 100%;
    }

    .span-aviso {
        color: red;
    }

    #btn {
        background-color: #457AB7;
    }
</style>");
    }
}
