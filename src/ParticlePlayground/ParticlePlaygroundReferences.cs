/*
 * Declares the shared types of the particle playground namespace: three callback delegate types,
 * each taking one event particle, trail point or follower and returning nothing, plus enums naming
 * modes, sources, orderings, manipulator kinds and threading choices. Enum members without
 * explicit values are numbered from zero in declaration order, so inserting or reordering a member
 * changes the integer of every later member. A second namespace holds two spline enums.
 */
using System;


namespace ParticlePlayground {
	/// <summary>
	/// Any void method taking a single PlaygroundEventParticle can be assigned here; the trail
	/// point and follower delegates follow the same one-argument pattern.
	/// </summary>
	public delegate void OnPlaygroundParticle(PlaygroundEventParticle particle);
	public delegate void OnPlaygroundTrailPoint(PlaygroundEventTrailPoint trailPoint);
	public delegate void OnPlaygroundFollower(PlaygroundFollower follower);

	/// <summary>
	/// Scrambled is 0 here, while in MASKSORTINGC Linear is 0 and Scrambled is 2, so equal names
	/// across these sorting enums do not mean equal integer values.
	/// </summary>
	public enum TARGETSORTINGC {
		Scrambled,
		Linear,
		Reversed,
	}

	public enum OVERFLOWMODEC {
		SourceTransform,
		World,
		SourcePoint,
	}
	
	public enum COLORSOURCEC {
		Source,
		LifetimeColor,
		LifetimeColors,
	}

	public enum MINMAXVECTOR3METHOD {
		Rectangular,
		RectangularLinear,
		Spherical,
		SphericalLinear
	}
	
	[Serializable]
	public enum TRANSITIONTYPEC {
		Linear,
		EaseIn,
		EaseOut,
	}

	[Serializable]
	public enum PLAYGROUNDORIGINC {
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
	}
	
	
	[Serializable]
	public enum INDIVIDUALTRANSITIONTYPEC
	{
		/// <summary>
		/// Inherit takes 0, so Linear, EaseIn and EaseOut sit one above their TRANSITIONTYPEC
		/// values; subtracting one from a non-Inherit value gives the matching TRANSITIONTYPEC
		/// member, for example EaseOut 3 becomes EaseOut 2.
		/// </summary>
		Inherit = 0,
		Linear = 1,
		EaseIn = 2,
		EaseOut = 3
	}
	
	[Serializable]
	public enum SPLINETARGETMETHOD
	{
		SplineTime = 0,
		ParticleTime = 1
	}
	
	[Serializable]
	public enum MANIPULATORTYPEC
	{
		None,
		Attractor,
		AttractorGravitational,
		Repellent,
		Property,
		Combined,
		Vortex
	}

	[Serializable]
	public enum MANIPULATORPROPERTYTYPEC
	{
		None,
		Color,
		Velocity,
		AdditiveVelocity,
		Size,
		Target,
		Death,
		/// <summary>
		/// Attractor is 7 here but 1 in MANIPULATORTYPEC, and Vortex is 11 here but 6 there, so the
		/// two enums share names without sharing values.
		/// </summary>
		Attractor,
		Gravitational,
		Repellent,
		LifetimeColor,
		Vortex,
		MeshTarget,
		SkinnedMeshTarget,
		Turbulence,
		StateTarget,
		SplineTarget,
		Math
	}

	[Serializable]
	public enum MANIPULATORPROPERTYTRANSITIONC
	{
		None,
		Lerp,
		Linear
	}
	
	[Serializable]
	public enum MANIPULATORSHAPEC
	{
		Sphere,
		Box,
		Infinite
	}
	
	[Serializable]
	public enum MASKSORTINGC
	{
		Linear,
		Reversed,
		Scrambled
	}

	[Serializable]
	public enum EVENTTYPEC 
	{
		Birth,
		Death,
		Collision,
		Time
	}

	[Serializable]
	public enum EVENTINHERITANCEC
	{
		User = 0,
		Particle = 1,
		Source = 2
	}
	
	[Serializable]
	public enum EVENTBROADCASTC
	{
		Target,
		EventListeners,
		Both
	}
	
	[Serializable]
	public enum ONDONE
	{
		Inactivate,
		Destroy
	}
	
	[Serializable]
	public enum BRUSHDETAILC
	{
		Perfect,
		High,
		Medium,
		Low
	}
	
	[Serializable]
	public enum SORTINGC
	{
		Scrambled,
		ScrambledLinear,
		Burst,
		Linear,
		Reversed,
		NearestNeighbor,
		NearestNeighborReversed,
		Custom
	}
	
	[Serializable]
	public enum MANIPULATORVELOCITYTYPEC
	{
		Force,
		Velocity
	}
	
	[Serializable]
	public enum MANIPULATORSIZETYPE
	{
		Additive,
		Multiplicative,
		Absolute
	}
	
	[Serializable]
	public enum TURBULENCEAXES
	{
		XY,
		XZ,
		YZ,
		XYZ,
	}

	[Serializable]
	public enum VELOCITYBENDINGTYPEC
	{
		SourcePosition,
		ParticleDeltaPosition
	}

	public enum SOURCEC {
		State,
		Transform,
		WorldObject,
		SkinnedWorldObject,
		Script,
		Paint,
		Projection,
		Spline,
	}

	[Serializable]
	public enum SOURCEBIRTHMETHOD
	{
		BirthPositions,
		ParticlePositions
	}

	public enum LERPTYPEC {
		PositionColor,
		Position,
		Color,
	}

	public enum COLORMETHOD {
		Lifetime,
		ParticleArray,
	}

	public enum COLLISIONTYPEC {
		Physics3D,
		Physics2D,
	}

	public enum TURBULENCETYPE {
		None,
		Simplex,
		Perlin,
	}

	public enum VALUEMETHOD {
		Constant,
		RandomBetweenTwoValues,
	}

	public enum ScaleMethod {
		Local,
		Lossy,
	}

	[Serializable]
	public enum NEARESTNEIGHBORORIGINMETHOD {
		SourcePoint,
		Vector3,
		Transform,
	}

	[Serializable]
	public enum MATHMANIPULATORTYPE {
		Sin,
		Cos,
		Lerp,
		Add,
		Subtract
	}
	
	[Serializable]
	public enum MATHMANIPULATORPROPERTY {
		Size,
		Rotation,
		Velocity,
		Position
	}

	[Serializable]
	public enum MATHMANIPULATORCLAMP {
		None,
		ClampInValue,
		ClampOutValue
	}

	[Serializable]
	public enum PIXELMODEC {
		Bilinear,
		Pixel32,
	}

	[Serializable]
	public enum TrailRenderMode {
		Billboard,
		Horizontal,
		Vertical,
		CustomRenderScale,
	}

	[Serializable]
	public enum TrailColorMode {
		Lifetime,
		PointArray,
	}

	[Serializable]
	public enum TrailUvMode {
		Lifetime,
		PointArray,
	}

	[Serializable]
	public enum TrackingMethod {
		ManipulatorId,
		ParticleId,
	}

	[Serializable]
	public enum ThreadMethod {
		NoThreads,
		OnePerSystem,
		OneForAll,
		Automatic,
	}

	[Serializable]
	public enum ThreadMethodLocal {
		/// <summary>
		/// Inherit occupies 0, shifting NoThreads, OnePerSystem and OneForAll one above their
		/// ThreadMethod values, and there is no Automatic member; ThreadMethodComponent keeps
		/// OnePerSystem at 1 and OneForAll at 2, as ThreadMethod does.
		/// </summary>
		Inherit,
		NoThreads,
		OnePerSystem,
		OneForAll,
	}

	[Serializable]
	public enum ThreadMethodComponent {
		InsideParticleCalculation,
		OnePerSystem,
		OneForAll,
	}

	[Serializable]
	public enum ThreadPoolMethod {
		ThreadPool,
		PlaygroundPool,
	}

	public enum FrameType {
		Start,
		Middle,
		End,
	}
}

namespace PlaygroundSplines {
	public enum BezierControlPointMode {  //https://unity3d.com/learn/tutorials/modules/beginner/pathfinding/bezier-curves
		Aligned,
		Mirrored,
		Free,
	}

	public enum SplineMode {
		Vector3,
		Transform,
	}
}
