/// <summary>
/// Lazily created singleton holding two ad flags; the private constructor blocks other instances.
/// </summary>
public class GameDateManager
{
	private static GameDateManager m_instance;

	public bool isShowNextAd;

	public bool isShowHomeAd;

	public static GameDateManager instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new GameDateManager();
			}
			return m_instance;
		}
	}

	private GameDateManager()
	{
	}
}
