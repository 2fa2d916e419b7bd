/*
 * Subclasses MatTheme with an empty constructor, keeping every base default.
 */
using MatBlazor;

namespace Calvetro.Club.Web.Temas
{
    public class CalvetroMatTheme : MatTheme
    {
        public CalvetroMatTheme()
        {
            
        }
    }
}
