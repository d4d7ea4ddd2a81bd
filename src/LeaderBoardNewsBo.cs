/*
 * Data record for one news entry: ids, a sent value, text and title, a timestamp, gold and cash
 * amounts, a category and an item id. All of them are plain get/set properties with no constructor
 * or checks.
 */
using System;

public class LeaderBoardNewsBo
{
	private int _id;

	private int _gangid;

	private int _sent;

	private string _news;

	/// <summary>
	/// Stays default(DateTime), that is DateTime.MinValue, until set.
	/// </summary>
	private DateTime _datetime;

	private int _gold;

	private double _cash;

	/// <summary>
	/// The category is stored as a double while the ids are ints.
	/// </summary>
	private double _newscategory;

	private string _newsTitle;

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

	public int gangid
	{
		get
		{
			return _gangid;
		}
		set
		{
			_gangid = value;
		}
	}

	public int sent
	{
		get
		{
			return _sent;
		}
		set
		{
			_sent = value;
		}
	}

	public string news
	{
		get
		{
			return _news;
		}
		set
		{
			_news = value;
		}
	}

	public DateTime datetime
	{
		get
		{
			return _datetime;
		}
		set
		{
			_datetime = value;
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

	public double newscategory
	{
		get
		{
			return _newscategory;
		}
		set
		{
			_newscategory = value;
		}
	}

	public string newsTitle
	{
		get
		{
			return _newsTitle;
		}
		set
		{
			_newsTitle = value;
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
