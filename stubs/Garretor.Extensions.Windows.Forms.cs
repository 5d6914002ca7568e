// Stand-in for the maker's framework (Garretor.Extensions.Windows.Forms), which is not served
// anywhere. UcItemsConfig imports this namespace; nothing it calls lives here.
namespace Garretor.Extensions.Windows.Forms
{
}
