/*
 * Scrolls roadside scenery on both sides of the road in three lanes per side (near objects, far
 * objects and birds), each with a pool and an active list. Start seeds random delays and launches
 * one coroutine per side that fills the pools and parks them at the side's start. After a
 * fixed-update wait it begins a per-frame loop. Each frame a lane may release one pooled object,
 * active objects move toward the side's end at a rate taken from roadMoving.speed, and arrivals
 * return to the pool with a fresh offset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoadBoardObjectsGenerator : MonoBehaviour
{
    public RoadMoving roadMoving;
    public SideProperties leftSide;
    /// <summary>
    /// Per-lane delay: a lane releases an object once its frame counter exceeds this value divided
    /// by the road speed, and the value is rerolled each time that happens.
    /// </summary>
    float leftSideNearestObjectsGenerationDelay;
    float leftSideFarObjectsGenerationDelay;
    float leftSideBirdObjectsGenerationDelay;
    /// <summary>
    /// Pooled objects wait at the side's start; the matching active lists hold objects moving
    /// toward the end, and MoveListItem shifts them between the two.
    /// </summary>
    List<SideObjectStruct> leftSideNearestPool = new List<SideObjectStruct>();
    List<SideObjectStruct> leftSideFarPool = new List<SideObjectStruct>();
    List<SideObjectStruct> leftSideBirdPool = new List<SideObjectStruct>();
    List<SideObjectStruct> leftSideNearestActive = new List<SideObjectStruct>();
    List<SideObjectStruct> leftSideFarActive = new List<SideObjectStruct>();
    List<SideObjectStruct> leftSideBirdActive = new List<SideObjectStruct>();
    /// <summary>
    /// Frame counters per lane; near and far start at 100 and 200 rather than zero, so their first
    /// release comes that many frames sooner. The bird counters are set in Start.
    /// </summary>
    int leftSideNearestCounter = 100, leftSideFarCounter = 200, leftSideBirdCounter;

    public SideProperties rightSide;
    float rightSideNearestObjectsGenerationDelay;
    float rightSideFarObjectsGenerationDelay;
    float rightSideBirdObjectsGenerationDelay;
    List<SideObjectStruct> rightSideNearestPool = new List<SideObjectStruct>();
    List<SideObjectStruct> rightSideFarPool = new List<SideObjectStruct>();
    List<SideObjectStruct> rightSideBirdPool = new List<SideObjectStruct>();
    List<SideObjectStruct> rightSideNearestActive = new List<SideObjectStruct>();
    List<SideObjectStruct> rightSideFarActive = new List<SideObjectStruct>();
    List<SideObjectStruct> rightSideBirdActive = new List<SideObjectStruct>();
    int rightSideNearestCounter = 100, rightSideFarCounter = 200, rightSideBirdCounter;

    IEnumerator Start()
    {
        // The int overload excludes the maximum, so bird counters start between -100 and 499; a
        // negative start delays the first bird.
        leftSideBirdCounter = Random.Range(-100, 500);
        rightSideBirdCounter = Random.Range(-100, 500);

        GenerateDelay(ref leftSideNearestObjectsGenerationDelay);
        GenerateDelay(ref leftSideFarObjectsGenerationDelay);
        GenerateBirdDelay(ref leftSideBirdObjectsGenerationDelay);
        GenerateDelay(ref rightSideNearestObjectsGenerationDelay);
        GenerateDelay(ref rightSideFarObjectsGenerationDelay);
        GenerateBirdDelay(ref rightSideBirdObjectsGenerationDelay);

        StartCoroutine(SideGenerator(leftSide, leftSideNearestPool, leftSideFarPool, leftSideBirdPool));
        StartCoroutine(SideGenerator(rightSide, rightSideNearestPool, rightSideFarPool, rightSideBirdPool));

        yield return new WaitForFixedUpdate();

        StartCoroutine(MyUpdate());
    }

    IEnumerator SideGenerator(SideProperties side, List<SideObjectStruct> sideNearestPool, List<SideObjectStruct> sideFarPool, List<SideObjectStruct> sideBirdPool)
    {
        // Ten clones per lane, each from a randomly picked prefab, so one prefab can appear
        // several times.
        for (int i = 0; i < 10; i++)
        {
            InstantiateObject(side.nearestObjects, side.poolRoot, sideNearestPool);
            InstantiateObject(side.farObjects, side.poolRoot, sideFarPool);
            InstantiateObject(side.birdObjects, side.poolRoot, sideBirdPool);
        }

        yield return new WaitForFixedUpdate();

        // Every pooled object is parked at the side's start plus its own random offset, so
        // released objects begin from the start line.
        NormalizeObjects(sideNearestPool, side.start.position, side.nearestLineWidthStart, side.nearestLineWidthEnd);
        NormalizeObjects(sideFarPool, side.start.position, side.farLineWidthStart, side.farLineWidthEnd);
        NormalizeObjects(sideBirdPool, side.start.position, side.birdLineWidthStart, side.birdLineWidthEnd); 
    }

    void InstantiateObject(Transform[] objects, Transform poolRoot, List<SideObjectStruct> sidePool)
    {
        // An empty prefab list adds nothing, which leaves that lane's pool empty so it never
        // releases anything.
        if (objects.Length == 0)
        {
            Debug.Log("No Objects to generate");
            return;
        }

        Transform element = (Transform)Instantiate(objects[Random.Range(0, objects.Length)]);
        element.parent = poolRoot;
        element.localScale = Vector3.one;
        sidePool.Add(new SideObjectStruct(element));
    }

    void NormalizeObjects(List<SideObjectStruct> sidePool, Vector3 startPos, float lineWidthStart, float lineWidthEnd)
    {
        for (int i = 0; i < sidePool.Count; i++)
        {
            // Widths are divided by 100 before use, e.g. a width of 300 is passed as 3.
            sidePool[i].RandomizeOffset(lineWidthStart / 100, lineWidthEnd / 100);
            sidePool[i].TRANSFORM.position = startPos + sidePool[i].OFFSET;
            sidePool[i].TRANSFORM.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Runs once per frame, handling the left side's near, far and bird lanes and then the right
    /// side's. It reads roadMoving.speed fresh each time, so the scenery follows the road's current
    /// speed.
    /// </summary>
    IEnumerator MyUpdate()
    {
        while (true)
        {
            CalculateSide(leftSide, leftSideNearestPool, leftSideNearestActive, roadMoving.speed, ref leftSideNearestObjectsGenerationDelay, ref leftSideNearestCounter, leftSide.nearestLineWidthStart, leftSide.nearestLineWidthEnd);
            CalculateSide(leftSide, leftSideFarPool, leftSideFarActive, roadMoving.speed, ref leftSideFarObjectsGenerationDelay, ref leftSideFarCounter, leftSide.farLineWidthStart, leftSide.farLineWidthEnd);
            CalculateBird(leftSide, leftSideBirdPool, leftSideBirdActive, roadMoving.speed, ref leftSideBirdObjectsGenerationDelay, ref leftSideBirdCounter, leftSide.birdLineWidthStart, leftSide.birdLineWidthEnd);

            CalculateSide(rightSide, rightSideNearestPool, rightSideNearestActive, roadMoving.speed, ref rightSideNearestObjectsGenerationDelay, ref rightSideNearestCounter, rightSide.nearestLineWidthStart, rightSide.nearestLineWidthEnd);
            CalculateSide(rightSide, rightSideFarPool, rightSideFarActive, roadMoving.speed, ref rightSideFarObjectsGenerationDelay, ref rightSideFarCounter, rightSide.farLineWidthStart, rightSide.farLineWidthEnd);
            CalculateBird(rightSide, rightSideBirdPool, rightSideBirdActive, roadMoving.speed, ref rightSideBirdObjectsGenerationDelay, ref rightSideBirdCounter, rightSide.birdLineWidthStart, rightSide.birdLineWidthEnd);

            yield return new WaitForEndOfFrame();
        }
    }

    void CalculateSide(SideProperties side, List<SideObjectStruct> sidePool, List<SideObjectStruct> sideActive, float speed, ref float sideObjectsGenerationDelay, ref int sideCounter, float lineWidthStart, float lineWidthEnd)
    {
        SidePushObject(side, sidePool, sideActive, speed, ref sideObjectsGenerationDelay, ref sideCounter);
        SideUpdatePos(side, sidePool, sideActive, speed, lineWidthStart, lineWidthEnd);
    }

    void CalculateBird(SideProperties side, List<SideObjectStruct> sidePool, List<SideObjectStruct> sideActive, float speed, ref float sideObjectsGenerationDelay, ref int sideCounter, float lineWidthStart, float lineWidthEnd)
    {
        BirdPushObject(side, sidePool, sideActive, speed, ref sideObjectsGenerationDelay, ref sideCounter);
        BirdUpdatePos(side, sidePool, sideActive, speed, lineWidthStart, lineWidthEnd);
    }

    void SidePushObject(SideProperties side, List<SideObjectStruct> sidePool, List<SideObjectStruct> sideActive, float speed, ref float sideObjectsGenerationDelay, ref int sideCounter)
    {
        sideCounter++;

        // The counter is in frames, so higher speed shortens the gap: a delay of 800 at speed 4
        // needs more than 200 frames, and at speed 8 more than 100. Speed 0 makes the threshold
        // infinite, so nothing is released.
        if (sideCounter > sideObjectsGenerationDelay / speed)
        {
            if (sidePool.Count > 0)
            {
                SideObjectStruct item = sidePool[Random.Range(0, sidePool.Count)];
                MoveListItem(sidePool, sideActive, item);
                sideCounter = 0;
            }
            // The counter resets only when an object actually left the pool; the delay is rerolled
            // either way, so an empty pool keeps retrying with new delays.
            GenerateDelay(ref sideObjectsGenerationDelay);
        }
    }

    void SideUpdatePos(SideProperties side, List<SideObjectStruct> sidePool, List<SideObjectStruct> sideActive, float speed, float lineWidthStart, float lineWidthEnd)
    {
        for (int i = 0; i < sideActive.Count; i++)
        {
            // Exact equality holds because MoveTowards lands precisely on its target once the
            // remaining distance is within one step; an object is returned on the frame after it
            // arrives.
            if (sideActive[i].TRANSFORM.position == side.end.position + sideActive[i].OFFSET)
            {
                SideObjectStruct item = MoveListItem(sideActive, sidePool, sideActive[i]);
                item.RandomizeOffset(lineWidthStart / 100, lineWidthEnd / 100);
                item.TRANSFORM.position = side.start.position + item.OFFSET;
            }
        }

        for (int i = 0; i < sideActive.Count; i++)
        {
            // Moves speed / 350 units per frame rather than per second, e.g. speed 7 gives 0.02
            // units each frame.
            sideActive[i].TRANSFORM.position = Vector3.MoveTowards(sideActive[i].TRANSFORM.position, side.end.position + sideActive[i].OFFSET, speed / 350f);
        }
    }

    /// <summary>
    /// Uses the same release rule as SidePushObject, but rerolls with the longer bird delay, so at
    /// speed 5 a bird leaves after 1200 to 2000 frames.
    /// </summary>
    void BirdPushObject(SideProperties side, List<SideObjectStruct> birdPool, List<SideObjectStruct> birdActive, float speed, ref float sideObjectsGenerationDelay, ref int sideCounter)
    {
        sideCounter++;

        if (sideCounter > sideObjectsGenerationDelay / speed)
        {
            if (birdPool.Count > 0)
            {
                SideObjectStruct item = birdPool[Random.Range(0, birdPool.Count)];
                MoveListItem(birdPool, birdActive, item);
                sideCounter = 0;
            }
            GenerateBirdDelay(ref sideObjectsGenerationDelay);
        }
    }

    void BirdUpdatePos(SideProperties side, List<SideObjectStruct> birdPool, List<SideObjectStruct> birdActive, float speed, float lineWidthStart, float lineWidthEnd)
    {
        for (int i = 0; i < birdActive.Count; i++)
        {
            if (birdActive[i].TRANSFORM.position == side.end.position + birdActive[i].OFFSET)
            {
                SideObjectStruct item = MoveListItem(birdActive, birdPool, birdActive[i]);
                item.RandomizeOffset(lineWidthStart / 100, lineWidthEnd / 100);
                item.TRANSFORM.position = side.start.position + item.OFFSET;
            }
        }

        for (int i = 0; i < birdActive.Count; i++)
        {
            // Birds move speed / 150 per frame, faster than scenery at the same speed. When that
            // is zero, birds already in flight still drift 1/16 unit per frame.
            birdActive[i].TRANSFORM.position = Vector3.MoveTowards(birdActive[i].TRANSFORM.position, side.end.position + birdActive[i].OFFSET, speed/150 == 0 ? 1f/16 : speed/150);
        }
    }

    /// <summary>
    /// List.Remove drops the first entry equal to item and does nothing if none matches. Item is
    /// appended to _to either way and returned so callers can reposition it.
    /// </summary>
    SideObjectStruct MoveListItem(List<SideObjectStruct> _from, List<SideObjectStruct> _to, SideObjectStruct item)
    {
        _from.Remove(item);
        _to.Add(item);

        return item;
    }

    void GenerateDelay(ref float reference)
    {
        // The float overload includes both ends: scenery delays fall between 500 and 1000 before
        // being divided by speed.
        reference = Random.Range(500f, 1000f);
    }

    void GenerateBirdDelay(ref float reference)
    {
        reference = Random.Range(6000f, 10000f);
    }
}
