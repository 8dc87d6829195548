using UnityEngine;
using Xunit;

public class JuegoTests : Base
{
	[Fact]
	public void BestTopLeeLoGuardado()
	{
		Abrir("Recorrido=321");
		GestorJuego juego = Uno<GestorJuego>();
		Run("frames 1");
		Assert.Equal(321, juego.BestTop);
		juego.BestTop = 5;
		Assert.Equal(5, juego.BestTop);
	}
}
