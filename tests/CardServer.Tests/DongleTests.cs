/*
 * With no dongle attached, Dog.Create must throw a plain Exception with the read-failure message
 * shown.
 */
using System;
using TordeNia.CardSystem.Server.Dog;
using Xunit;

namespace CardServer.Tests
{
    public class DongleTests
    {
        [Fact]
        public void DogCreate_WithoutAKey_Refuses()
        {
            var ex = Assert.Throws<Exception>(() => Dog.Create());
            Assert.Equal("读加密狗失败", ex.Message);
        }
    }
}
