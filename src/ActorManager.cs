using System.Collections.Generic;
using System.Linq;

public class ActorManager : Singleton<ActorManager>
{
	// Every customer in the scene counts.
	public List<Customer> Customers
	{
		get { return FindObjectsOfType<Customer>().ToList(); }
	}
}
