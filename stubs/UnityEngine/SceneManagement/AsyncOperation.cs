// Stand-in for UnityEngine.AsyncOperation: done from the frame after the one it was started in.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private readonly int _frame;

        internal AsyncOperation()
        {
            _frame = Time.frameCount;
        }

        public bool isDone => Time.frameCount > _frame;
    }
}
