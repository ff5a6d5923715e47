// The start: plays the Unity engine's part. It builds each scene's objects with the game's
// scripts on them, as the scene file would, runs frames, gives input and delivers contacts as
// the physics engine would, and prints what the game did.
using System;
using UnityEngine;

// Each Host.Frame call stands for 0.1 s of real time. The stub multiplies it by Time.timeScale to
// get deltaTime, so slow motion shortens every step the scripts see.
const float frame = 0.1f;

// 1. The MainMenu scene, on Android.
Application.platform = RuntimePlatform.Android;
// The platform is static and is set before the first frame, so the menu's Start already sees
// Android. The HUD camera sits at the origin, so the stub's ScreenPointToRay uses the mouse
// position unchanged as the ray origin.
Camera hudCamera = new GameObject("HUDCamera").AddComponent<Camera>();
GameObject play = new GameObject("PlayButton");
// Each box is 200 by 80 and centred on its object. Play covers x from -100 to 100 and y from -40
// to 40; More apps covers y from -160 to -80.
play.AddComponent<BoxCollider>().size = new Vector3(200f, 80f, 1f);
GameObject moreApps = new GameObject("MoreappsButton");
moreApps.transform.position = new Vector3(0f, -120f, 0f);
moreApps.AddComponent<BoxCollider>().size = new Vector3(200f, 80f, 1f);
new GameObject("StartAppCaller").AddComponent<StartAppShowScript>();
new GameObject("AddCaller").AddComponent<AddCall>();
GameObject menu = new GameObject("MainMenu");
menu.AddComponent<AudioSource>();
MainMenuScript mainMenu = menu.AddComponent<MainMenuScript>();
mainMenu.PlayButton = play;
mainMenu.MoreappsButton = moreApps;
mainMenu.HUDCamera = hudCamera;
mainMenu.clickSound = new AudioClip();
// The first of these frames runs every script's Start before its Update. The other four run
// Updates with no input.
for (int i = 0; i < 5; i++)
{
	Host.Frame(frame);
}
// Worked click: (30, 10) plus the camera at the origin gives a ray origin inside Play's box and
// outside the More apps box, so the raycast hits Play.
Input.mousePosition = new Vector3(30f, 10f, 0f);
// The button is pressed before the frame, so GetMouseButtonDown is true during that frame's
// Updates. EndFrame then clears it.
Input.PressMouse(0);
Host.Frame(frame);
Input.ReleaseMouse(0);
// levelAsked holds the name passed to LoadLevel, and that call has also cleared the scene's
// objects.
Console.WriteLine($"Main menu: Play clicked; the game loads {Application.levelAsked}");

// 2. A chase level: the robber car rams an inactive police car, then reaches the destination.
Host.NewScene();
GameObject destination = new GameObject("Destination") { tag = "destination" };
destination.transform.position = new Vector3(0f, 0f, 400f);
Collider destinationTrigger = destination.AddComponent<BoxCollider>();
GameObject robber = new GameObject("RobberCar") { tag = "RobberCar" };
VehicleControl robberControl = robber.AddComponent<VehicleControl>();
// Throttle 1 makes the stub add 20 to speed per scaled second. With heading 0 the car drives along
// +z toward the police car at z 150.
robberControl.minimumAccel = 1f;
robber.AddComponent<HittingInActiveCollsionScript>();
robber.AddComponent<AudioListener>();
GameObject police = new GameObject("PoliceCar");
police.transform.position = new Vector3(0f, 0f, 150f);
police.AddComponent<VehicleControl>();
police.AddComponent<Rigidbody>();
GameObject fire = new GameObject("Fire");
fire.transform.SetParent(police.transform);
fire.SetActive(false);
police.AddComponent<VehicleAlreadyHitCheckScript>().FireObject = fire;
GameObject body = new GameObject("Body") { tag = "PoliceCarInActive" };
body.transform.SetParent(police.transform);
Collider bodyCollider = body.AddComponent<BoxCollider>();
GameObject wheels = new GameObject("Wheels");
wheels.transform.SetParent(police.transform);
wheels.AddComponent<ChildrenofWheels>();
for (int i = 0; i < 4; i++)
{
	new GameObject("Wheel" + i).transform.SetParent(wheels.transform);
}
// Speed rises by 2 per 0.1 s frame and the car moves speed times 0.1, so after n frames z is
// 0.1·n·(n+1). It takes 38 frames to pass 146, reaching z 148.2 at speed 76.
while (robber.transform.position.z < police.transform.position.z - 4f)
{
	Host.Frame(frame);
}
// There is no physics here, so the contact is delivered by hand: SendMessage calls
// OnCollisionEnter on each robber component, passing the police body's collider.
robber.SendMessage("OnCollisionEnter", new Collision(bodyCollider));
// Wheels that fly off are detached from the Wheels object, so 4 minus its child count is the
// number that flew.
Console.WriteLine($"Chase: cars hit: {Constants.CarsHitCounter}; {4 - wheels.transform.childCount} of 4 wheels flew off; time scale: {Time.timeScale}");
float realSeconds = 0f;
// While the scale is below 1, each 0.1 s frame gives a shorter scaled step. realSeconds therefore
// exceeds the scaled time that a WaitForSeconds counts.
while (Time.timeScale < 1f)
{
	Host.Frame(frame);
	realSeconds += frame;
}
Console.WriteLine($"Chase: time scale {Time.timeScale} after about {realSeconds:0} real seconds");
while (robber.transform.position.z < destination.transform.position.z - 4f)
{
	Host.Frame(frame);
}
// The destination trigger is also delivered by hand, once the robber is within 4 units of z 400.
robber.SendMessage("OnTriggerEnter", destinationTrigger);
Console.WriteLine($"Chase: destination reached: {Constants.isdestination}");

// 3. The level-complete cutscene.
Host.NewScene();
GameObject car = new GameObject("RobberCar");
car.AddComponent<VehicleControl>();
GameObject pivot = new GameObject("CameraFollowPosition");
pivot.transform.SetParent(car.transform);
car.AddComponent<RobberCarScriptForLevelCompletionAnim>().CameraFollowPosition = pivot;
float cutsceneSeconds = 0f;
// Frames run until the cutscene calls LoadLevel. That call empties the scene, so no script runs
// after it.
while (Application.levelAsked == null)
{
	Host.Frame(frame);
	cutsceneSeconds += frame;
}
Console.WriteLine($"Level complete: after about {cutsceneSeconds:0} s the game loads {Application.levelAsked}; gameover: {PlayerPrefs.GetString("gameover")}");
