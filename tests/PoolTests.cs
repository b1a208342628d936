using peldador.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// Pools of Resources prefabs, by path and by database alias.
/// </summary>
public class PoolTests : EngineTest
{
    /// <summary>
    /// Registers the prefabs every pool, stale ones from earlier tests included, loads from.
    /// </summary>
    public PoolTests()
    {
        EngineHost.RegisterResource("Pools/Coin", EngineHost.BuildPrefab(() => new GameObject("Coin", typeof(PoolElement))));
        EngineHost.RegisterResource("Pools/Box", EngineHost.BuildPrefab(() => new GameObject("Box", typeof(PoolElement), typeof(Rigidbody))));
    }

    /// <summary>
    /// Pop hands out active elements, grows when empty, takes back finished ones, and Recharge refills the parked ones.
    /// </summary>
    [Fact]
    public void PopReturnGrowAndRecharge()
    {
        PoolManager.Instance.CreatePool("Pools/Coin", 1);

        PoolElement first = PoolManager.Instance.Pop<PoolElement>("Pools/Coin");
        Transform root = first.transform.parent;
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal("Coin(Clone)", first.name);

        PoolElement second = PoolManager.Instance.Pop<PoolElement>("Pools/Coin");
        Assert.NotSame(first, second);
        Assert.True(second.gameObject.activeSelf);
        Assert.Equal(2, root.childCount);

        first.OnPoolElementActionFinished();
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(first, PoolManager.Instance.Pop<PoolElement>("Pools/Coin"));
        Assert.True(first.gameObject.activeSelf);

        // Both are out and the pool grew to two: Recharge parks two new ones.
        PoolManager.Instance.RechargePools();
        Assert.Equal(4, root.childCount);
        Assert.Equal(2, root.GetChildren().Where(child => !child.gameObject.activeSelf).ToArray().Length);
    }

    /// <summary>
    /// The database sizes the pools and maps aliases to paths for Pop and PopWithoutPoolElement.
    /// </summary>
    [Fact]
    public void DatabaseAliases()
    {
        PoolDatabaseScriptableObject database = new PoolDatabaseScriptableObject();
        database.PoolElementsReferences = new[]
        {
            new PoolReference { Alias = "Box", Path = "Pools/Box", Quantity = 1 },
            new PoolReference { Alias = "Coin", Path = "Pools/Coin", Quantity = 3 },
        };
        EngineHost.RegisterResource("PoolDatabaseScriptableObject", database);

        PoolManager.Instance.CreatePoolsUsingDatabase();

        Assert.Equal("Pools/Coin", PoolDatabase.ReferenceForAlias("Coin").Path);
        // The instance Pop(path) hides the extension Pop(alias) from extension syntax.
        PoolElement coin = PoolManagerExtensions.Pop<PoolElement>(PoolManager.Instance, "Coin");
        Assert.Equal("Coin(Clone)", coin.name);
        Assert.Equal(3, coin.transform.parent.childCount);

        Rigidbody box = PoolManager.Instance.PopWithoutPoolElement<Rigidbody>("Box");
        Assert.Equal("Box(Clone)", box.name);
        Assert.True(box.gameObject.activeSelf);
    }
}
