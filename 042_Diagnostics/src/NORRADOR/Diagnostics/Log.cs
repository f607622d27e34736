/*
 * Empty class whose type names Program prints through reflection.
 */
namespace NORRADOR.Diagnostics
{
    class Log
    {
    }
}
