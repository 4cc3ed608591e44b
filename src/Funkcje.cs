                
namespace KompletacjaMELRATRA
{
	class Funkcje
	{

		public Funkcje()
		{
		}
	}
}
