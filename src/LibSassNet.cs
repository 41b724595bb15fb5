/*
 * Empty struct giving callback-manager pointers a distinct type, so Module1 overloads such as
 * construct can tell them apart.
 */
namespace LibSassNet
{
    internal struct CallbackManager { }
}
