namespace OCD
{
    /// <summary>
    /// Controls the collision detection and response behavior of a tile.
    /// </summary>
    public enum TileCollision
    {
        /// <summary>
        /// Values 3, 4, 5, 8, 9 and 14 to 17 are marked in these comments as not existing at the
        /// moment.
        /// </summary>
        Passable = 0,
	//Any entity receives big physics effect
        Impassable = 1,
	//Any entity passes
        Platform = 2,
	//Solid with one exception, determined by SaveComponent class
	//Certain entities can pass
	//All entities receive big physics effect
        Dissapear = 3,
	//(Does not exist at the moment) Changes to colour grey
	//Pixel perfect collision, no physics effect
        DissapearReverse = 4,
	//(Does not exist at the moment) Changes to colour grey
	//Pixel perfect collision, no physics effect
        Reaction = 5,
	//(Does not exist at the moment) Main entity can pass
	//Pixel perfect collision, no physics effect
        LeftRamp = 6,
	//Distance between ramp position and position + (height * 2);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Left
        RightRamp = 7,
	//Distance between ramp position and position + (height * 2);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Right
        LeftTopRamp = 8,
	//(Does not exist at the moment) Secondary ramp for a platform.
        RightTopRamp = 9,
	//(Does not exist at the moment) Secondary ramp for a platform.
        RampShallowBottomLeft = 10,
	//Distance between ramp position and position + (height * 2);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Left
        RampShallowTopLeft = 11,
	//Distance between ramp position and position + (height);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Left
        RampShallowBottomRight = 12,
	//Distance between ramp position and position + (height * 2);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Right
        RampShallowTopRight = 13,
	//Distance between ramp position and position + (height);
	//Main entity offseted to fit morphogical shape of ramp
	//Direction: Right
        RoofRampShallowTopRight = 14,
	//(Does not exist at the moment)
        RoofRampShallowBottomRight = 15,
	//(Does not exist at the moment)
        RoofRampShallowTopLeft = 16,
	//(Does not exist at the moment)
        RoofRampShallowBottomLeft = 17,
	//(Does not exist at the moment)

    }
     /// <summary>
     /// Four directions a moving object can travel in.
     /// </summary>
     enum TravelDirection
    {
        Left,
        Right,
        Up,
        Down,
    }
}
