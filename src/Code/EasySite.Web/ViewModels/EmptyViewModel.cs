/*
 * Wraps one view model of any type in a ViewModel property, as the login views receive it.
 */
namespace EasySite.Web.ViewModels
{
    public class EmptyViewModel<T>
    {
        public T ViewModel { get; set; }

        public EmptyViewModel()
        {

        }

        public EmptyViewModel(T viewModel)
        {
            ViewModel = viewModel;
        }
    }
}
