// Stands in for the outside COM component "comobj": its interop type comobj.net.ICallback and the
// component itself, which calls CallMe back on the object it is handed.
namespace comobj.net
{
    public interface ICallback
    {
        void CallMe();
    }

    public class CallbackSource
    {
        public void Advise(ICallback callback)
        {
            callback.CallMe();
        }
    }
}
