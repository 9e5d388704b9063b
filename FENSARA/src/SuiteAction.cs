using System;

namespace FENSARA
{
  class SuiteAction
  {
  	public int   Action; 	// Utilisé pour connaître l'origine d'une demande.  faux, stop;  vrai ok
  	 
  	
  	public SuiteAction()
  	{
  	// A new instance starts with Action at 0.
  	Action = 0;  	
  	} 	
  }

}
