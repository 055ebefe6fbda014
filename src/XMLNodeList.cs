using System.Collections ;
//ACCUMULATES nodes 
//This can sometimes make a singletong look like a list
public  class XMLNodeList : ArrayList
{
	public XMLNodeList() : base()
	{
		
	}
	public XMLNode Pop()
	{
		XMLNode tmp = null ;
		// Throws on an empty list; Remove drops the first equal entry.
		tmp = (XMLNode)this[this.Count-1] ;
		this.Remove(tmp) ;
		return tmp ;
	}
	public int Push(XMLNode item)
	{
		this.Add(item) ;
		return this.Count ;
	}
}
