using Eagle;
using Xunit;

namespace IxreLix.Tests
{
    public class SharedObjectManagerTests
    {
        class Shared
        {
        }

        [Fact]
        public void RegistersGetsAndUnregistersByKeyAndByTypeName()
        {
            object value = new object();
            Assert.Equal("some key", SharedObjectManager.Register("some key", value));
            Assert.Same(value, SharedObjectManager.Get("some key"));
            SharedObjectManager.Unregister("some key");
            Assert.Null(SharedObjectManager.Get("some key"));

            Shared shared = new Shared();
            Assert.Equal("Shared", SharedObjectManager.Register(shared));
            Assert.Same(shared, SharedObjectManager.Get<Shared>());
            Assert.Same(shared, SharedObjectManager.Get("Shared"));
            SharedObjectManager.Unregister<Shared>();
            Assert.Null(SharedObjectManager.Get<Shared>());
        }

        [Fact]
        public void RegisterReplacesAndATypeMismatchGivesNull()
        {
            SharedObjectManager.Register("Shared", "first");
            SharedObjectManager.Register("Shared", "second");
            Assert.Equal("second", SharedObjectManager.Get("Shared"));
            Assert.Null(SharedObjectManager.Get<Shared>());
            SharedObjectManager.Unregister("Shared");
        }
    }
}
