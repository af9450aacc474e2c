/*
 * Declares an empty address class in the service namespace.
 */
namespace EP.Vx820.Service
{
    public class address
    {
    }
}
