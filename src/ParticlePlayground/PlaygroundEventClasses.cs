namespace ParticlePlayground {
	// What the toolkit hands to the callbacks of ParticlePlaygroundReferences.cs.
	public class PlaygroundEventParticle { }

	public class PlaygroundEventTrailPoint { }

	public class PlaygroundFollower { }
}
