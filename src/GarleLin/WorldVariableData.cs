/*
 * Carries a variable's new and previous values together in change messages.
 */
namespace GarleLin
{
    public class WorldVariableData<T>
    {
        public T newValue;
        public T oldValue;
    }
}
