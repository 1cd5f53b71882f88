/*
 * Places fixed patterns of coins around a given world position, with one public method for each
 * pattern. Each method repeats the same three steps for every coin: take an object from coinPool,
 * set its transform.position to startPosition plus a fixed x and y offset, then activate it. The
 * offsets combine the field distanceBetweenCoins with literal numbers, and z is copied from
 * startPosition each time. The methods share no state beyond the two fields, never call each
 * other, and keep no reference to the coins they place. The caller therefore chooses a pattern per
 * call, and only the pool holds on to the objects afterwards.
 */
using UnityEngine;

/// <summary>
/// None of the SpawnCoins methods reads anything but the two public fields, and none writes to
/// them. Calls can be made in any order and repeated. Each call asks coinPool for exactly as many
/// objects as its pattern has coins: 4, 32, 2, 3, 7, 28, 10, 20 or 30, in the order the methods
/// appear.
/// </summary>
public class CoinGenerator : MonoBehaviour
{
    
    /// <summary>
    /// Source of every coin placed here. Nothing in this class assigns it, so it has to be set from
    /// outside, for example in the Unity inspector, before any spawn method runs. The largest
    /// single request is SpawnCoinsPlatformNormal2 with 32 objects, which is the number to compare
    /// against when sizing the pool.
    /// </summary>
    public ObjectPooler coinPool;
    /// <summary>
    /// Horizontal spacing, but only for coins written as startPosition.x plus or minus this value.
    /// Every other offset is a literal and does not follow it. The rows form even 0.5 steps only
    /// when this is 0.5. For example, SpawnCoinsPlatformBig1 then gives x offsets -2, -1.5, -1,
    /// -0.5, 0, 0.5, 1. With 0.75, SpawnCoinsPlatformNormal1 would give -0.75, 0, 0.75 and 1, so
    /// the last two coins sit only 0.25 apart. The two Less methods do not read it.
    /// </summary>
    public float distanceBetweenCoins;
    /// <summary>
    /// Four coins in one row at startPosition.y, with x offsets of minus distanceBetweenCoins,
    /// zero, plus distanceBetweenCoins and plus 1. With a spacing of 0.5 this traces to -0.5, 0,
    /// 0.5 and 1, an even row whose centre is 0.25 to the right of startPosition. The same four
    /// positions open SpawnCoinsPlatformNormal2, SpawnCoinsPlatformBig1, SpawnCoinsPlatformBig2 and
    /// both two-row and three-row BigBig patterns.
    /// </summary>
    public void SpawnCoinsPlatformNormal1(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        // Position is set before SetActive(true) here and for every coin below. As a result, the
        // object is enabled already at its new spot, and any OnEnable code on it sees the new
        // position rather than wherever it was last left.
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);

        coin4.SetActive(true);

    }
    /// <summary>
    /// Thirty-two coins that, with a spacing of 0.5, fill a block. The bottom row at y+0 and the
    /// top row at y+2.5 each hold the four x offsets -0.5, 0, 0.5 and 1. Between them, six columns
    /// at x -1, -0.5, 0, 0.5, 1 and 1.5 each hold coins at y+0.5, +1, +1.5 and +2, which gives 24
    /// more. The code places them in two passes: the outer columns and both full rows first, then
    /// the four inner columns.
    /// </summary>
    public void SpawnCoinsPlatformNormal2(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
       // The first four coins repeat SpawnCoinsPlatformNormal1 exactly, so this pattern always
       // contains that one.
       GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin4.SetActive(true);
        GameObject coin5 = coinPool.GetPooledObject();
        // From here to coin12, coins alternate between two columns, x-1 and x+1.5, climbing in 0.5
        // steps from y+0.5 to y+2. These two columns are the left and right edges of the block and
        // are fixed literals, so they do not move with distanceBetweenCoins.
        coin5.transform.position = new Vector3(startPosition.x - 1, startPosition.y + 0.5f, startPosition.z);
        coin5.SetActive(true);

        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x + 1.5f , startPosition.y + 0.5f, startPosition.z);
        coin6.SetActive(true);
        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x - 1, startPosition.y + 1f, startPosition.z);

        coin7.SetActive(true);
        GameObject coin8 = coinPool.GetPooledObject();
        coin8.transform.position = new Vector3(startPosition.x + 1.5f, startPosition.y + 1f, startPosition.z);
        coin8.SetActive(true);
        GameObject coin9 = coinPool.GetPooledObject();
        coin9.transform.position = new Vector3(startPosition.x - 1, startPosition.y + 1.5f, startPosition.z);

        coin9.SetActive(true);

        GameObject coin10 = coinPool.GetPooledObject();
        coin10.transform.position = new Vector3(startPosition.x + 1.5f, startPosition.y + 1.5f, startPosition.z);
        coin10.SetActive(true);

        GameObject coin11 = coinPool.GetPooledObject();
        coin11.transform.position = new Vector3(startPosition.x - 1, startPosition.y + 2f, startPosition.z);
        coin11.SetActive(true);
        GameObject coin12 = coinPool.GetPooledObject();
        coin12.transform.position = new Vector3(startPosition.x + 1.5f, startPosition.y + 2f, startPosition.z);
        coin12.SetActive(true);
        GameObject coin13 = coinPool.GetPooledObject();
        // Top row at y+2.5, using the same four x offsets as the bottom row but written in a
        // different order: minus spacing, plus spacing, plus 1, then zero.
        coin13.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y + 2.5f, startPosition.z);
        coin13.SetActive(true);

        GameObject coin14 = coinPool.GetPooledObject();
        coin14.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y + 2.5f, startPosition.z);
        coin14.SetActive(true);
        GameObject coin15 = coinPool.GetPooledObject();
        coin15.transform.position = new Vector3(startPosition.x + 1, startPosition.y + 2.5f, startPosition.z);

        coin15.SetActive(true);

        GameObject coin16 = coinPool.GetPooledObject();
        coin16.transform.position = new Vector3(startPosition.x, startPosition.y + 2.5f, startPosition.z);
        coin16.SetActive(true);

        // Second pass: the names coin1 and coin2l to coin16l hold the four inner columns. First
        // come x-0.5 and x+1 for y+0.5 through y+2. Then x 0 and x+0.5 are placed from y+2 down to
        // y+0.5. No position here repeats one from the first pass, so the block has no stacked
        // duplicates.
        GameObject coin1 = coinPool.GetPooledObject();
        coin1.transform.position = new Vector3(startPosition.x - 0.5f , startPosition.y + 0.5f, startPosition.z);
        coin1.SetActive(true);
        GameObject coin2l = coinPool.GetPooledObject();
        coin2l.transform.position = new Vector3(startPosition.x + 1, startPosition.y + 0.5f, startPosition.z);

        coin2l.SetActive(true);
        GameObject coin3l = coinPool.GetPooledObject();
        coin3l.transform.position = new Vector3(startPosition.x - 0.5f, startPosition.y + 1f, startPosition.z);
        coin3l.SetActive(true);


        GameObject coin4l = coinPool.GetPooledObject();
        coin4l.transform.position = new Vector3(startPosition.x + 1, startPosition.y + 1f, startPosition.z);
        coin4l.SetActive(true);
        GameObject coin5l = coinPool.GetPooledObject();
        coin5l.transform.position = new Vector3(startPosition.x - 0.5f, startPosition.y + 1.5f, startPosition.z);

        coin5l.SetActive(true);
        GameObject coin6l = coinPool.GetPooledObject();
        coin6l.transform.position = new Vector3(startPosition.x + 1, startPosition.y + 1.5f, startPosition.z);
        coin6l.SetActive(true);

        GameObject coin7l = coinPool.GetPooledObject();
        coin7l.transform.position = new Vector3(startPosition.x - 0.5f, startPosition.y + 2f, startPosition.z);
        coin7l.SetActive(true);


        GameObject coin8l = coinPool.GetPooledObject();
        coin8l.transform.position = new Vector3(startPosition.x + 1, startPosition.y + 2f, startPosition.z);
        coin8l.SetActive(true);
        GameObject coin9l = coinPool.GetPooledObject();
        coin9l.transform.position = new Vector3(startPosition.x, startPosition.y + 2f, startPosition.z);

        coin9l.SetActive(true);

        GameObject coin10l = coinPool.GetPooledObject();
        coin10l.transform.position = new Vector3(startPosition.x + 0.5f, startPosition.y + 2f, startPosition.z);
        coin10l.SetActive(true);

        GameObject coin11l = coinPool.GetPooledObject();
        coin11l.transform.position = new Vector3(startPosition.x, startPosition.y + 1.5f, startPosition.z);
        coin11l.SetActive(true);
        GameObject coin12l = coinPool.GetPooledObject();
        coin12l.transform.position = new Vector3(startPosition.x + 0.5f, startPosition.y + 1.5f, startPosition.z);
        coin12l.SetActive(true);
        GameObject coin13l = coinPool.GetPooledObject();
        coin13l.transform.position = new Vector3(startPosition.x , startPosition.y + 1f, startPosition.z);

        coin13l.SetActive(true);
        GameObject coin14l = coinPool.GetPooledObject();
        coin14l.transform.position = new Vector3(startPosition.x + 0.5f, startPosition.y + 1f, startPosition.z);

        coin14l.SetActive(true);
        GameObject coin15l = coinPool.GetPooledObject();
        coin15l.transform.position = new Vector3(startPosition.x , startPosition.y + 0.5f, startPosition.z);
        coin15l.SetActive(true);
        GameObject coin16l = coinPool.GetPooledObject();
        coin16l.transform.position = new Vector3(startPosition.x + 0.5f, startPosition.y + 0.5f, startPosition.z);

        coin16l.SetActive(true);

    }
    /// <summary>
    /// Two coins side by side at startPosition.y, at x+0.5 and x+0. Neither offset uses
    /// distanceBetweenCoins, so this pair keeps a 0.5 gap whatever that field holds.
    /// </summary>
    public void SpawnCoinsPlatformLess1(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = new Vector3(startPosition.x + 0.5f,startPosition.y,startPosition.z);
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        // Subtracting 0.0f leaves x unchanged, so this coin sits exactly at startPosition.
        coin2.transform.position = new Vector3(startPosition.x - 0.0f, startPosition.y, startPosition.z);
        coin2.SetActive(true);      

    }
    /// <summary>
    /// The same two-coin row as SpawnCoinsPlatformLess1, at x+0.5 and x+0, plus one coin above it.
    /// </summary>
    public void SpawnCoinsPlatformLess2(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = new Vector3(startPosition.x +0.5f,startPosition.y,startPosition.z);
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - 0.0f, startPosition.y, startPosition.z);
        coin2.SetActive(true);       
        GameObject coin3 = coinPool.GetPooledObject();
        // The third coin goes at x+0.25 and y+0.5, midway between the two lower coins, which forms
        // a small triangle.
        coin3.transform.position = new Vector3(startPosition.x +0.25f, startPosition.y+0.5f, startPosition.z);
        coin3.SetActive(true);

    }

    /// <summary>
    /// Seven coins in one row at startPosition.y. The first four are the SpawnCoinsPlatformNormal1
    /// row. The literal offsets -1, -1.5 and -2 then extend it to the left. With a spacing of 0.5
    /// the row runs evenly from x-2 to x+1, so its centre is at x-0.5 rather than at startPosition.
    /// </summary>
    public void SpawnCoinsPlatformBig1(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin4.SetActive(true);
        GameObject coin5 = coinPool.GetPooledObject();
        coin5.transform.position = new Vector3(startPosition.x - 1, startPosition.y, startPosition.z);
        coin5.SetActive(true);

        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y, startPosition.z);
        coin6.SetActive(true);
        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x - 2f, startPosition.y, startPosition.z);
        coin7.SetActive(true);       

    }
    /// <summary>
    /// A 28-coin pyramid. Its base is the seven-coin SpawnCoinsPlatformBig1 row. Each row above is
    /// 0.5 higher, one coin shorter, and shifted 0.25 so that it sits over the gaps below. Row
    /// counts from y+0 to y+3 are 7, 6, 5, 4, 3, 2 and 1, which add up to 28. Only the base row
    /// uses distanceBetweenCoins, so the upper rows stay centred on x-0.5 regardless of that field.
    /// </summary>
    public void SpawnCoinsPlatformBig2(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin4.SetActive(true);
        GameObject coin5 = coinPool.GetPooledObject();
        coin5.transform.position = new Vector3(startPosition.x - 1, startPosition.y, startPosition.z);
        coin5.SetActive(true);

        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y, startPosition.z);
        coin6.SetActive(true);
        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x - 2f, startPosition.y, startPosition.z);
        coin7.SetActive(true);
        GameObject coin8 = coinPool.GetPooledObject();
        // Row at y+0.5 with six coins at x -1.75, -1.25, -0.75, -0.25, 0.25 and 0.75. They are
        // written out of order, but together they cover each 0.5 step in that range once.
        coin8.transform.position = new Vector3(startPosition.x - 1.75f, startPosition.y + 0.5f, startPosition.z);
        coin8.SetActive(true);
        GameObject coin9 = coinPool.GetPooledObject();
        coin9.transform.position = new Vector3(startPosition.x + 0.75f, startPosition.y + 0.5f, startPosition.z);
        coin9.SetActive(true);

        GameObject coin10 = coinPool.GetPooledObject();
        coin10.transform.position = new Vector3(startPosition.x - 1.25f, startPosition.y + 0.5f, startPosition.z);
        coin10.SetActive(true);
        GameObject coin11 = coinPool.GetPooledObject();
        coin11.transform.position = new Vector3(startPosition.x + 0.25f, startPosition.y + 0.5f, startPosition.z);
        coin11.SetActive(true);

        GameObject coin12 = coinPool.GetPooledObject();
        coin12.transform.position = new Vector3(startPosition.x - 0.75f, startPosition.y + 0.5f, startPosition.z);
        coin12.SetActive(true);
        GameObject coin13 = coinPool.GetPooledObject();
        coin13.transform.position = new Vector3(startPosition.x - 0.25f, startPosition.y + 0.5f, startPosition.z);
        coin13.SetActive(true);

        GameObject coin14 = coinPool.GetPooledObject();
        // Row at y+1 with five coins at x -1.5, -1, -0.5, 0 and 0.5. The "- 0" on coin18 places it
        // directly above startPosition.
        coin14.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y + 1f, startPosition.z);
        coin14.SetActive(true);
        GameObject coin15 = coinPool.GetPooledObject();
        coin15.transform.position = new Vector3(startPosition.x + 0.5f, startPosition.y + 1f, startPosition.z);
        coin15.SetActive(true);

        GameObject coin16 = coinPool.GetPooledObject();
        coin16.transform.position = new Vector3(startPosition.x - 1f, startPosition.y + 1f, startPosition.z);
        coin16.SetActive(true);
        GameObject coin17 = coinPool.GetPooledObject();
        coin17.transform.position = new Vector3(startPosition.x -0.5f, startPosition.y + 1f, startPosition.z);
        coin17.SetActive(true);
        GameObject coin18 = coinPool.GetPooledObject();
        coin18.transform.position = new Vector3(startPosition.x - 0, startPosition.y + 1f, startPosition.z);
        coin18.SetActive(true);
        GameObject coin19 = coinPool.GetPooledObject();
        // Row at y+1.5 with four coins at x -1.25, -0.75, -0.25 and 0.25.
        coin19.transform.position = new Vector3(startPosition.x -0.25f, startPosition.y + 1.5f, startPosition.z);
        coin19.SetActive(true);

        GameObject coin20 = coinPool.GetPooledObject();
        coin20.transform.position = new Vector3(startPosition.x - 1.25f, startPosition.y + 1.5f, startPosition.z);
        coin20.SetActive(true);
        GameObject coin21 = coinPool.GetPooledObject();
        coin21.transform.position = new Vector3(startPosition.x - 0.75f, startPosition.y + 1.5f, startPosition.z);
        coin21.SetActive(true);

        GameObject coin22 = coinPool.GetPooledObject();
        coin22.transform.position = new Vector3(startPosition.x + 0.25f, startPosition.y + 1.5f, startPosition.z);
        coin22.SetActive(true);
        GameObject coin23 = coinPool.GetPooledObject();
        // Row at y+2 with three coins at x -1, -0.5 and 0.
        coin23.transform.position = new Vector3(startPosition.x - 0.5f, startPosition.y + 2f, startPosition.z);
        coin23.SetActive(true);

        GameObject coin24 = coinPool.GetPooledObject();
        coin24.transform.position = new Vector3(startPosition.x , startPosition.y + 2f, startPosition.z);
        coin24.SetActive(true);
        GameObject coin25 = coinPool.GetPooledObject();
        coin25.transform.position = new Vector3(startPosition.x - 1f, startPosition.y + 2f, startPosition.z);
        coin25.SetActive(true);

        GameObject coin26 = coinPool.GetPooledObject();
        // Row at y+2.5 with two coins at x -0.75 and -0.25.
        coin26.transform.position = new Vector3(startPosition.x - 0.75f, startPosition.y + 2.5f, startPosition.z);
        coin26.SetActive(true);
        GameObject coin27 = coinPool.GetPooledObject();
        coin27.transform.position = new Vector3(startPosition.x - 0.25f, startPosition.y + 2.5f, startPosition.z);
        coin27.SetActive(true);

        GameObject coin28 = coinPool.GetPooledObject();
        // Apex coin at y+3 and x-0.5, the centre of the seven-coin base when the spacing is 0.5.
        coin28.transform.position = new Vector3(startPosition.x - 0.5f, startPosition.y + 3f, startPosition.z);
        coin28.SetActive(true);
        


    }
    /// <summary>
    /// Ten coins in one row at startPosition.y. The first seven match SpawnCoinsPlatformBig1, and
    /// three more continue leftwards at x -2.5, -3 and -3.5. With a spacing of 0.5 the row covers
    /// x-3.5 to x+1 in even steps. The row reaches 3.5 to the left of startPosition but only 1 to
    /// the right.
    /// </summary>
    public void SpawnCoinsPlatformBigBig1(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin4.SetActive(true);
        GameObject coin5 = coinPool.GetPooledObject();
        coin5.transform.position = new Vector3(startPosition.x - 1, startPosition.y, startPosition.z);
        coin5.SetActive(true);

        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y, startPosition.z);
        coin6.SetActive(true);
        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x - 2f, startPosition.y, startPosition.z);
        coin7.SetActive(true);
        GameObject coin8 = coinPool.GetPooledObject();
        // These three coins extend the row past the Big1 length by continuing the 0.5 steps to the
        // left.
        coin8.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y, startPosition.z);
        coin8.SetActive(true);
        GameObject coin9 = coinPool.GetPooledObject();
        coin9.transform.position = new Vector3(startPosition.x - 3f, startPosition.y, startPosition.z);
        coin9.SetActive(true);

        GameObject coin10 = coinPool.GetPooledObject();
        coin10.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y, startPosition.z);
        coin10.SetActive(true);
                      

    }
    /// <summary>
    /// Two stacked rows of ten coins each, at y+0 and y+0.5, for 20 in total. Both rows use the
    /// same x offsets as SpawnCoinsPlatformBigBig1. The code does not fill one row and then the
    /// other. Instead it mostly places a coin and the one directly above or below it in turn, up to
    /// x-2, then finishes the rest of each row from x-2.5 to x-3.5.
    /// </summary>
    public void SpawnCoinsPlatformBigBig2(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        // From here, each offset from minus spacing to x-2 is used once at y+0.5 and once at y+0.
        // For example, coin9 at x-1, y+0.5 pairs with coin10 at x-1, y+0.
        coin4.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y + 0.5f, startPosition.z);
        coin4.SetActive(true);

        GameObject coin5 = coinPool.GetPooledObject();
        coin5.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y + 0.5f, startPosition.z);
        coin5.SetActive(true);
        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x , startPosition.y + 0.5f, startPosition.z);
        coin6.SetActive(true);

        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x + 1f, startPosition.y + 0.5f, startPosition.z);
        coin7.SetActive(true);
        GameObject coin8 = coinPool.GetPooledObject();
        coin8.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin8.SetActive(true);
        GameObject coin9 = coinPool.GetPooledObject();
        coin9.transform.position = new Vector3(startPosition.x - 1f, startPosition.y + 0.5f, startPosition.z);
        coin9.SetActive(true);

        GameObject coin10 = coinPool.GetPooledObject();
        coin10.transform.position = new Vector3(startPosition.x - 1f, startPosition.y, startPosition.z);
        coin10.SetActive(true);
        GameObject coin11 = coinPool.GetPooledObject();
        coin11.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y + 0.5f, startPosition.z);
        coin11.SetActive(true);

        GameObject coin12 = coinPool.GetPooledObject();
        coin12.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y, startPosition.z);
        coin12.SetActive(true);
        GameObject coin13 = coinPool.GetPooledObject();
        coin13.transform.position = new Vector3(startPosition.x - 2f, startPosition.y + 0.5f, startPosition.z);
        coin13.SetActive(true);
        GameObject coin14 = coinPool.GetPooledObject();
        coin14.transform.position = new Vector3(startPosition.x - 2f, startPosition.y, startPosition.z);
        coin14.SetActive(true);

        GameObject coin15 = coinPool.GetPooledObject();
        // Bottom-row coins at x -2.5, -3 and -3.5 come first. The matching coins at y+0.5 follow
        // after them.
        coin15.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y, startPosition.z);
        coin15.SetActive(true);
        GameObject coin16 = coinPool.GetPooledObject();
        coin16.transform.position = new Vector3(startPosition.x - 3f, startPosition.y, startPosition.z);
        coin16.SetActive(true);
        GameObject coin17 = coinPool.GetPooledObject();
        coin17.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y, startPosition.z);
        coin17.SetActive(true);

        GameObject coin18 = coinPool.GetPooledObject();
        coin18.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y + 0.5f, startPosition.z);
        coin18.SetActive(true);
        GameObject coin19 = coinPool.GetPooledObject();
        coin19.transform.position = new Vector3(startPosition.x - 3f, startPosition.y + 0.5f, startPosition.z);
        coin19.SetActive(true);
        GameObject coin20 = coinPool.GetPooledObject();
        coin20.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y + 0.5f, startPosition.z);
        coin20.SetActive(true);
      
    }
    /// <summary>
    /// Three stacked rows of ten coins each, at y+0, y+0.5 and y+1, for 30 in total. The first 20
    /// coins repeat SpawnCoinsPlatformBigBig2 position for position. Changing a coordinate in one
    /// of these two methods does not update the other.
    /// </summary>
    public void SpawnCoinsPlatformBigBig3(Vector3 startPosition)
    {

        //1
        GameObject coin = coinPool.GetPooledObject();
        coin.transform.position = startPosition;
        coin.SetActive(true);

        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);

        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
        GameObject coin4 = coinPool.GetPooledObject();
        coin4.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y + 0.5f, startPosition.z);
        coin4.SetActive(true);

        GameObject coin5 = coinPool.GetPooledObject();
        coin5.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y + 0.5f, startPosition.z);
        coin5.SetActive(true);
        GameObject coin6 = coinPool.GetPooledObject();
        coin6.transform.position = new Vector3(startPosition.x, startPosition.y + 0.5f, startPosition.z);
        coin6.SetActive(true);

        GameObject coin7 = coinPool.GetPooledObject();
        coin7.transform.position = new Vector3(startPosition.x + 1f, startPosition.y + 0.5f, startPosition.z);
        coin7.SetActive(true);
        GameObject coin8 = coinPool.GetPooledObject();
        coin8.transform.position = new Vector3(startPosition.x + 1f, startPosition.y, startPosition.z);
        coin8.SetActive(true);
        GameObject coin9 = coinPool.GetPooledObject();
        coin9.transform.position = new Vector3(startPosition.x - 1f, startPosition.y + 0.5f, startPosition.z);
        coin9.SetActive(true);

        GameObject coin10 = coinPool.GetPooledObject();
        coin10.transform.position = new Vector3(startPosition.x - 1f, startPosition.y, startPosition.z);
        coin10.SetActive(true);
        GameObject coin11 = coinPool.GetPooledObject();
        coin11.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y + 0.5f, startPosition.z);
        coin11.SetActive(true);

        GameObject coin12 = coinPool.GetPooledObject();
        coin12.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y, startPosition.z);
        coin12.SetActive(true);
        GameObject coin13 = coinPool.GetPooledObject();
        coin13.transform.position = new Vector3(startPosition.x - 2f, startPosition.y + 0.5f, startPosition.z);
        coin13.SetActive(true);
        GameObject coin14 = coinPool.GetPooledObject();
        coin14.transform.position = new Vector3(startPosition.x - 2f, startPosition.y, startPosition.z);
        coin14.SetActive(true);

        GameObject coin15 = coinPool.GetPooledObject();
        coin15.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y, startPosition.z);
        coin15.SetActive(true);
        GameObject coin16 = coinPool.GetPooledObject();
        coin16.transform.position = new Vector3(startPosition.x - 3f, startPosition.y, startPosition.z);
        coin16.SetActive(true);
        GameObject coin17 = coinPool.GetPooledObject();
        coin17.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y, startPosition.z);
        coin17.SetActive(true);

        GameObject coin18 = coinPool.GetPooledObject();
        coin18.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y + 0.5f, startPosition.z);
        coin18.SetActive(true);
        GameObject coin19 = coinPool.GetPooledObject();
        coin19.transform.position = new Vector3(startPosition.x - 3f, startPosition.y + 0.5f, startPosition.z);
        coin19.SetActive(true);
        GameObject coin20 = coinPool.GetPooledObject();
        coin20.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y + 0.5f, startPosition.z);
        coin20.SetActive(true);

        GameObject coin21 = coinPool.GetPooledObject();
        // The third row at y+1 starts here. It uses the same ten x offsets as the rows below, from
        // minus spacing and plus spacing through the literals -1 to -3.5 and +1, so every column
        // ends up three coins high.
        coin21.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y + 1f, startPosition.z);
        coin21.SetActive(true);

        GameObject coin22 = coinPool.GetPooledObject();
        coin22.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y + 1f, startPosition.z);
        coin22.SetActive(true);
        GameObject coin23 = coinPool.GetPooledObject();
        coin23.transform.position = new Vector3(startPosition.x, startPosition.y + 1f, startPosition.z);

        coin23.SetActive(true);
        GameObject coin24 = coinPool.GetPooledObject();
        coin24.transform.position = new Vector3(startPosition.x + 1f, startPosition.y + 1f, startPosition.z);
        coin24.SetActive(true);
        GameObject coin25 = coinPool.GetPooledObject();
        coin25.transform.position = new Vector3(startPosition.x - 1f, startPosition.y + 1f, startPosition.z);
        coin25.SetActive(true);
        GameObject coin26 = coinPool.GetPooledObject();
        coin26.transform.position = new Vector3(startPosition.x - 1.5f, startPosition.y + 1f, startPosition.z);
        coin26.SetActive(true);
        GameObject coin27 = coinPool.GetPooledObject();
        coin27.transform.position = new Vector3(startPosition.x - 2f, startPosition.y + 1f, startPosition.z);
        coin27.SetActive(true);
        GameObject coin28 = coinPool.GetPooledObject();
        coin28.transform.position = new Vector3(startPosition.x - 2.5f, startPosition.y + 1f, startPosition.z);
        coin28.SetActive(true);
        GameObject coin29 = coinPool.GetPooledObject();
        // The last coin of the top row, at x-3.5, closes the leftmost column at the same height as
        // every other column in this pattern.
        coin29.transform.position = new Vector3(startPosition.x - 3f, startPosition.y + 1f, startPosition.z);
        coin29.SetActive(true);
        GameObject coin30 = coinPool.GetPooledObject();
        coin30.transform.position = new Vector3(startPosition.x - 3.5f, startPosition.y + 1f, startPosition.z);
        coin30.SetActive(true);

    }
}
