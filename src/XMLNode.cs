using System;
using System.Collections ;

public  class XMLNode : Hashtable
{
	public XMLNode() : base()
	{
	}
	/*
	 * Simple Path interface allow specification of pathes like:
	 * "root>sub>subsub>subsubsubname
	 * finds node or value
	 */
	public XMLNode GetNode(string path)
	{
		object obj = GetObject(path) ;
		return obj as XMLNode ;
	}
	/// <summary>
	/// Gets the XMLNODELIST for a given tag
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	public XMLNodeList GetNodeList(string path)
	{
		return GetObject(path) as XMLNodeList ;
	}
	/// <summary>
	/// Gets the Raw Object for this tag
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	private object GetObject(string path)
	{
		char[] seps = new char[1];
		seps[0] = (Char)'>';
		// Segments after a list must be integer indices; Int32.Parse throws on others, and
		// out-of-range indices throw.
		string[] strings = path.Split(seps) ;
		XMLNode cur = this;
		XMLNodeList list = null ;
		bool fIsInList = false;

		for(int i=0; i< (strings.Length); i++)
			{
			object obj ;
		
			if(fIsInList)
				{
				cur = (XMLNode)list[Int32.Parse(strings[i])] ;
				obj = cur ;
				fIsInList = false ;
				}
			else
				{
				obj = cur[strings[i]] ;
				if(obj is ArrayList)
					{
					list = ((XMLNodeList)(obj as ArrayList)) ;
					fIsInList = true ;
					continue;
					}
				else
					{
					// A leaf or missing key ends the walk at once, ignoring any remaining
					// segments; a missing key gives string.Empty, so GetValue returns "" while
					// GetNode returns null.
					if (null == obj)
						return string.Empty;
					else
						return obj ;
					}
				}
			}
		if(fIsInList)
			return list ;
		else
			return cur ;
	}

	public string GetValue(string path)
	{
		return GetObject(path) as string;
	}
}
