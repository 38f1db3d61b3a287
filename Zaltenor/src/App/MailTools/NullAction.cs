/*
 * An action with an empty constructor and no work of its own.
 */
namespace App.MailTools {
    using Zaltenor.Toys;

    internal class NullAction : Zaltenor.Toys.Action
    {
        public NullAction()
        {
        }
    }
}
