/// <summary>
/// The skill effects, three per aura colour: on the body, on the ball, and the ball's burst.
/// </summary>
public enum SkillEffectID
{
	BlueAura,
	BlueAuraBall,
	BlueAuraBallExplode,
	YellowAura,
	YellowAuraBall,
	YellowAuraBallExplode,
	RedAura,
	RedAuraBall,
	RedAuraBallExplode,
	OrangeAura,
	OrangeAuraBall,
	OrangeAuraBallExplode,
}
