using System;
using System.IO;
using peldador.Utils.Persistence;
using peldador.Utils.Security;
using UnityEngine;
using Xunit;

/// <summary>
/// Persistence managers over PlayerPrefs, kept in a temporary file.
/// </summary>
public class PersistenceTests : EngineTest, IDisposable
{
    private const string Key = "0123456789abcdef0123456789abcdef";
    private const string Vector = "fedcba9876543210";

    private readonly string mOriginalPath = EngineHost.PlayerPrefsPath;
    private readonly string mPath = Path.GetTempFileName();
    private readonly DefaultUnityPersistenceFileInterface mPrefs = new DefaultUnityPersistenceFileInterface();
    private readonly SymmetricCryptoProcessor mCrypto = new SymmetricCryptoProcessor(Key, Vector);

    /// <summary>
    /// Points PlayerPrefs at a temporary file.
    /// </summary>
    public PersistenceTests()
    {
        EngineHost.PlayerPrefsPath = mPath;
    }

    /// <summary>
    /// Restores the PlayerPrefs file and deletes the temporary one.
    /// </summary>
    public void Dispose()
    {
        EngineHost.PlayerPrefsPath = mOriginalPath;
        File.Delete(mPath);
    }

    /// <summary>
    /// Values set through PersistenceManager are read back, also after Save and a reload of the file.
    /// </summary>
    [Fact]
    public void PersistenceManagerRoundTripsThroughTheFile()
    {
        PersistenceManager manager = new PersistenceManager(mPrefs);
        manager.SetInt32("level", 3);
        manager.SetFloat("volume", 0.5f);
        manager.SetString("name", "a b&c");
        manager.Save();

        EngineHost.Reset();
        PersistenceManager reloaded = new PersistenceManager(new DefaultUnityPersistenceFileInterface());

        Assert.Equal(3, reloaded.GetInt32("level", 0));
        Assert.Equal(0.5f, reloaded.GetFloat("volume", 0f));
        Assert.Equal("a b&c", reloaded.GetString("name", null));
        Assert.Equal(-1, reloaded.GetInt32("missing", -1));
    }

    /// <summary>
    /// The buffered manager reads its unsaved sets, writes on Save only and to the file, and DeleteKey keeps a key from being saved, DeleteAll forgets what was read.
    /// </summary>
    [Fact]
    public void BufferedManagerWritesOnSave()
    {
        BufferedPersistenceManager manager = new BufferedPersistenceManager(mPrefs);
        manager.SetInt32("coins", 5);
        manager.SetString("title", "duke");

        Assert.Equal(5, manager.GetInt32("coins", 0));
        Assert.False(PlayerPrefs.HasKey("coins"));

        manager.Save();
        EngineHost.Reset();
        Assert.Equal(5, PlayerPrefs.GetInt("coins", 0));
        Assert.Equal("duke", PlayerPrefs.GetString("title", null));

        manager.DeleteKey("coins");
        Assert.False(PlayerPrefs.HasKey("coins"));
        Assert.Equal(7, manager.GetInt32("coins", 7));
        manager.Save();
        Assert.False(PlayerPrefs.HasKey("coins"));

        // DeleteAll also forgets the values that were only read.
        BufferedPersistenceManager reader = new BufferedPersistenceManager(mPrefs);
        Assert.Equal("duke", reader.GetString("title", null));
        reader.DeleteAll();
        Assert.Null(reader.GetString("title", null));
        Assert.False(reader.HasKey("title"));
    }

    /// <summary>
    /// With the safe post-processor the buffered manager stores encrypted strings that read back.
    /// </summary>
    [Fact]
    public void BufferedManagerWithSafePostProcessorEncrypts()
    {
        SafePersistenceManagerPostProcessor processor = new SafePersistenceManagerPostProcessor(mCrypto);
        BufferedPersistenceManager manager = new BufferedPersistenceManager(mPrefs, processor);
        manager.SetString("title", "duke");
        manager.SetInt32("coins", 12);
        manager.Save();

        string stored = PlayerPrefs.GetString("title", null);
        Assert.NotEqual("duke", stored);
        Assert.Equal("duke", mCrypto.Decrypt(stored));

        BufferedPersistenceManager reader = new BufferedPersistenceManager(mPrefs, processor);
        Assert.Equal("duke", reader.GetString("title", ""));
        Assert.Equal(12, reader.GetInt32("coins", 0));
        Assert.Equal(4, reader.GetInt32("missing", 4));
    }

    /// <summary>
    /// SafePersistenceManager stores salted ciphertext; a wrong salt or an undecryptable value gives the default.
    /// </summary>
    [Fact]
    public void SafeManagerRejectsWrongSaltAndGarbage()
    {
        SafePersistenceManager manager = new SafePersistenceManager(mPrefs, mCrypto, "salt");
        manager.SetInt32("gold", 42);
        manager.SetString("name", "queen");

        Assert.Equal(42, manager.GetInt32("gold", 0));
        Assert.Equal("queen", manager.GetString("name", ""));
        string stored = PlayerPrefs.GetString("gold", null);
        Assert.NotEqual("salt42", stored);
        Assert.Equal("salt42", mCrypto.Decrypt(stored));

        Assert.Equal("none", new SafePersistenceManager(mPrefs, mCrypto, "pepper").GetString("name", "none"));

        PlayerPrefs.SetString("gold", "not hex");
        Assert.Equal(-2, manager.GetInt32("gold", -2));
        Assert.Equal(-3, manager.GetInt32("absent", -3));
    }

    /// <summary>
    /// The crypto processor takes a 32-character key and a 16-character vector only.
    /// </summary>
    [Fact]
    public void CryptoProcessorChecksKeyAndVector()
    {
        Assert.Throws<ArgumentNullException>(() => new SymmetricCryptoProcessor(null, Vector));
        Assert.Throws<ArgumentException>(() => new SymmetricCryptoProcessor(Key.Substring(1), Vector));
        Assert.Throws<ArgumentException>(() => new SymmetricCryptoProcessor(Key, Vector + "0"));
    }
}
