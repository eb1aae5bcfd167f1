/*
 * Base for chained handlers: each stores a successor set through SetSuccessor.
 */
namespace PELVOTO.Recharge.Chargers
{
	public abstract class Handler<T>
	{
		protected Handler<T> Successor;

		public void SetSuccessor(Handler<T> successor)
		{
			this.Successor = successor;
		}

		public abstract void Handle(T record);
	}
}
