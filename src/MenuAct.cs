/*
 * The empty default handler lets PopMenu run with no subscribers.
 */
using System;

public class MenuAct
{
	public MenuAct ()
	{
		MenuPop = delegate{ return; };
	}
	public event Action MenuPop;
	public void PopMenu(){
		MenuPop();
	}
}
