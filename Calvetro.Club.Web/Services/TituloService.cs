namespace Calvetro.Club.Service.Services
{
    /// <summary>
    /// The title of the current page: the list pages set it and the layout shows it.
    /// </summary>
    public class TituloService
    {
        private string titulo;

        public event Action OnChange;

        public string Titulo
        {
            get => titulo;
            set
            {
                titulo = value;
                OnChange?.Invoke();
            }
        }
    }
}
