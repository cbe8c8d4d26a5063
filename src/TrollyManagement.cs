/*
 * Fixed lookup tables read by GamePlay. A level maps through levelToLoad to a 1-based layout. That
 * layout minus one selects rows in levelPath and propsPosition and columns in levelTimer and
 * extraTime. CarNumber - 1 selects the rows of arrowDistance, levelTimer and extraTime.
 */
using UnityEngine;

public class TrollyManagement : MonoBehaviour
{
    /// <summary>
    /// One row per car, each with one arrow offset. GamePlay.arrowDistance reads row CarNumber - 1
    /// and entry i.
    /// </summary>
    public Vector3[][] arrowDistance = new Vector3[][]{ new Vector3[]{new Vector3(0,6.5f,-10)},
                                                        new Vector3[]{new Vector3(0,6.5f,-0.6f)},
                                                        new Vector3[]{new Vector3(0,6.5f,-0.6f)} };

    /// <summary>
    /// Indexed by currentlevel - 1, giving layouts 1 to 20, each used once. Example: level 3 plays
    /// layout 6.
    /// </summary>
    public int[] levelToLoad = new int[] { 1, 3, 6, 4, 5,2,8,14,7,10,12,11,18,9,15,16,17,13,19,20 };
    /// <summary>
    /// Only element 0 of each row is read, as the levelProps prefab index; as filled, layout n uses
    /// prefab n - 1.
    /// </summary>
    public int[][] propsPosition = new int[][]     {   new int[]{0},new int[]{1},new int[]{2},new int[]{3},new int[]{4},
                                                       new int[]{5},new int[]{6},new int[]{7},new int[]{8},new int[]{9},
                                                       new int[]{10},new int[]{11},new int[]{12},new int[]{13},new int[]{14},
                                                       new int[]{15},new int[]{16},new int[]{17},new int[]{18},new int[]{19}
                                                   };
    /// <summary>
    /// Each row begins with its layout number, 1 to 20.
    /// </summary>
    public int[][] animalwaypoints = new int[][]
                                    {
                                        new int[]{1,1},
                                        new int[]{2,2},
                                        new int[]{3,3},
                                        new int[]{4,4},
                                        new int[]{5,5},
                                        new int[]{6,6,6},
                                        new int[]{7,12,6},
                                        new int[]{8,6,10},
                                        new int[]{9,5,5},
                                        new int[]{10,13,12},
                                        new int[]{11,2,9,1,8},
                                        new int[]{12,2,2,6,4},
                                        new int[]{13,3,1,4},
                                        new int[]{14,2,2,3},
                                        new int[]{15,6,2,1},
                                        new int[]{16,6,6,7,5},
                                        new int[]{17,7,7,1,4},
                                        new int[]{18,5,2,1,6},
                                        new int[]{19,2,5,2,1,2,1},
                                        new int[]{20,1,1,1,5,2}
                                    };

    public int[][] levelCoinTarget = new int[][]{   new int[]{34,58,70,58,41,60,125,120,125,173,166,166,204}};

    /// <summary>
    /// Slot indices into GamePlay._EnemyPosition's children. Entry 0 is where the car spawns, and
    /// the rest become parking areas in order, so a row of n entries gives n - 1 areas. Example:
    /// layout 13, {23,17,9,1}, spawns at child 23 with areas at 17, 9 and 1. The highest index used
    /// is 27.
    /// </summary>
    public int[][] levelPath = new int[][] { new int[]{0,1},           new int[]{2,3},          new int[]{4,5},                new int[]{6,7},                new int[]{8,9},
                                             new int[]{10,11,5},       new int[]{12,13,9},      new int[]{14,15,5},            new int[]{16,17,11},           new int[]{18,19,20},            
                                             new int[]{0,11,21,22},     new int[]{4,19,7,21},    new int[]{23,17,9,1},          new int[]{6,20,13,19},         new int[]{18,21,22,19},         
                                             new int[]{2,3,1,5,7},     new int[]{26,1,13,19,17},new int[]{0,1,21,22,11},      new int[]{18,27,19,9,21,5},    new int[]{4,3,22,9,19,20}        };    
                                           
    /// <summary>
    /// Each row begins with its layout number, 1 to 20.
    /// </summary>
    public int[][] levelAnimalType = new int[][]  {  new int[]{1,0},                new int[]{2,1},            new int[]{3,2},              new int[]{4,3},                new int[]{5,4},               
                                                   new int[]{6,5,6},              new int[]{7,0,6},        new int[]{8,1,5},          new int[]{9,2,4},            new int[]{10,3,6},          
                                                   new int[]{11,1,2,4,3},           new int[]{12,3,2,4,0},     new int[]{13,0,1,2,4},       new int[]{14,0,2,1,3},         new int[]{15,4,2,3,1},        
                                                   new int[]{16,0,3,1,2},           new int[]{17,4,5,1,0},     new int[]{18,0,2,1,3},       new int[]{19,1,4,0,2,3},       new int[]{20,0,1,3,5,4}       
                                                } ;                                                                                                                                                                                     

    /// <summary>
    /// Base seconds per car and layout.
    /// </summary>
    public int[,] levelTimer = new int [,] { {20,5,6,7,4,6,22,46,44,26,66,97,107,112,104, 164, 100,129, 222,304}, 
                                             {20,5,6,7,4,6,22,46,44,26,66,97,107,112,104,	164, 100,129, 222,304}, 
                                             {20,5,6,7,4,6,22,46,44,26,66,97,107,112,104,  164, 100,129, 222,304}, 
                                           };

    /// <summary>
    /// Added to levelTimer for the same car and layout, and GamePlay adds another 40. Layout 8
    /// gives 46 + 50 + 40 = 136 seconds. All three car rows here and in levelTimer match, so the
    /// car choice does not change the time.
    /// </summary>
    public int[,] extraTime = new int [,] { {20,10,10,10,10,10,30,50,30,30,30,30,30, 30, 30, 30,30, 30, 30,30}, 
                                            {20,10,10,10,10,10,30,50,30,30,30,30,30, 30, 30, 30,30, 30, 30,30}, 
                                            {20,10,10,10,10,10,30,50,30,30,30,30,30, 30, 30, 30,30, 30, 30,30}  };                                        

}
