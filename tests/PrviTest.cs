using Xunit;

public class PrviTest
{
	[Fact]
	public void UcitavanjeVodiUMeni()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija();
			Assert.True(Igra.Vidi("2PlayersDugme"));
		}
	}
}
