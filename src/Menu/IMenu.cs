/*
 * Show and Hide, which InterfaceManager calls on each screen.
 */
namespace Menu
{
    public interface IMenu
    {
        void Show();
        void Hide();
    }
}
