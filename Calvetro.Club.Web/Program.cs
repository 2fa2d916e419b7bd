using Blazored.LocalStorage;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddBlazoredLocalStorage();
// One client per member's circuit: CalvetroService sets that member's token on it.
builder.Services.AddScoped<HttpClient>();
builder.Services.AddScoped<TituloService>();

var app = builder.Build();

app.UseStaticFiles();
app.UseAntiforgery();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
