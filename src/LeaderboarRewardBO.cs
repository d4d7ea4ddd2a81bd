/// <summary>
/// Record for one leaderboard reward: id, leaderboard type, category, position, gold, cash as a
/// double, item id and a description. There is no constructor and there are no checks, so numbers
/// start at zero, the description starts at null, and any value, negative included, is accepted.
/// </summary>
public class LeaderboarRewardBO
{
	private int _id;

	private int _leaderboardType;

	private int _Category;

	private int _gold;

	private int _position;

	private string _discription;

	private double _cash;

	private int _itemid;

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public int leaderboardType
	{
		get
		{
			return _leaderboardType;
		}
		set
		{
			_leaderboardType = value;
		}
	}

	public int Category
	{
		get
		{
			return _Category;
		}
		set
		{
			_Category = value;
		}
	}

	public int gold
	{
		get
		{
			return _gold;
		}
		set
		{
			_gold = value;
		}
	}

	public int position
	{
		get
		{
			return _position;
		}
		set
		{
			_position = value;
		}
	}

	public string discription
	{
		get
		{
			return _discription;
		}
		set
		{
			_discription = value;
		}
	}

	public double cash
	{
		get
		{
			return _cash;
		}
		set
		{
			_cash = value;
		}
	}

	public int itemid
	{
		get
		{
			return _itemid;
		}
		set
		{
			_itemid = value;
		}
	}
}
