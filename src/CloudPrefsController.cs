/*
 * Decides when player preferences may be written to or read from a cloud save through
 * CloudManager, shows NGUI conflict windows, and applies the player's choice once a conflict is
 * resolved. A read starts with GetCloud and comes back through the OnCloudReadData event, which
 * parses the JSON into cloudDataPrefs and hands it to the subclass's ReadDataDaily. The subclass
 * can end the read through the public Launch, Discard and CloudIsEmpty methods. While
 * cloudDataPrefs is non-null it counts as a pending conflict and blocks both directions. No save
 * passes until isReadFirstTimeSucessfully is set. The Overrite coroutines rewrite PlayerPrefs from
 * one side, clear the conflict state, then reload the scene or restart the app.
 */
using UnityEngine;
using System.Collections;
using System;

using System.Collections.Generic;
using System.Linq;


public abstract class CloudPrefsController : MonoBehaviour
{

    /// <summary>
    /// Log category for every Logger.Log call in this class except the one in GetCloud.
    /// </summary>
    public string TAG = "ManagerPlayerPrefs";
    /// <summary>
    /// Looked up through the ManagerPlayerPrefs singleton on each access and never cached, so it
    /// always reflects the current data manager.
    /// </summary>
    public ManagerPlayerPrefsData prefsData{
        get{
            return Singleton<ManagerPlayerPrefs>.instance.dataManager;
        }
    }

    /// <summary>
    /// Last parsed cloud snapshot. Non-null means downloaded data is waiting to be resolved, and
    /// both canSaveCloudData and canLoadCloudData require it to be null.
    /// </summary>
    public PlayerPrefStore cloudDataPrefs;
    /// <summary>
    /// Set true by Init and ClearCloudPrefs. Set false by both overwrite flows, except that an
    /// account switch with a null store leaves it true.
    /// </summary>
    public bool canReadData;
    /// <summary>
    /// Gate for saving only. CloudIsEmpty, DiscardCloudData, DiscardUnknowReason and
    /// ClearCloudAfterResolve set it true.
    /// </summary>
    public bool isReadFirstTimeSucessfully;

    /// <summary>
    /// Blocks cloud saves and loads and suppresses the different-user window. Within this class it
    /// is only ever reset to false, by Init and ClearCloudAfterResolve.
    /// </summary>
    public bool disableCloudByConflictUser;

    /// <summary>
    /// Blocks loads but not saves. CheckConflict clears it whenever the main scene is not GAME.
    /// </summary>
    public bool isInChallengeMode;

    /// <summary>
    /// Window prefabs supplied by Init. They are instantiated under currentUIRoot by the Show
    /// methods.
    /// </summary>
    public GameObject wdCloudConflict;
    public GameObject wdOverriteData;
    public GameObject wdLoginCanceled;
    public GameObject wdCloudConflictBetweenAccounts;
    /// <summary>
    /// Live window instances. Each Show method destroys the previous instance before adding a new
    /// one. ShowConflictDifferentUser and ShowCloudConflict share wdCloudConflictDummy, so opening
    /// one replaces the other.
    /// </summary>
    private GameObject wdCloudConflictDummy;
    private GameObject wdOverriteDataDummy;
    private GameObject wdLoginCanceledDummy;
    private GameObject wdCloudConflictBetweenAccountsDummy;

    /// <summary>
    /// Saving additionally needs a ManagerTime instance reporting internet, and at least one
    /// completed first read. Loading needs neither.
    /// </summary>
    private bool canSaveCloudData{
        get{
            return Singleton<ManagerTime>.instance && Singleton<ManagerTime>.instance.isInternetAvailable &&     // Network
                   isLocalAndGoogleSameAccount &&                                                               // Datas
                   !disableCloudByConflictUser &&                                                               // Not conflict in UI
                   cloudDataPrefs == null &&                                                                    // Not conflict
                   isReadFirstTimeSucessfully;                                                                 // Is read 1 vez al menos
        }
    }
    /// <summary>
    /// Loading needs canReadData and no challenge mode, on top of the shared account and conflict
    /// checks. It does not test connectivity.
    /// </summary>
    private bool canLoadCloudData{
        get{
            return canReadData &&                                                                           // Flag especial
                   isLocalAndGoogleSameAccount &&                                                               // Datas
                   !disableCloudByConflictUser &&                                                               // Not conflict in UI
                   cloudDataPrefs == null &&                                                                    // Not conflict
                   !isInChallengeMode;                                                                          // Not in challenge mode
        }
    }

    /// <summary>
    /// The singleton null test comes first so the later ManagerSocial calls are only made on a live
    /// instance. The stored idGooglePlay is compared to the signed-in PlayerId by string equality.
    /// For example, a stored id that differs from the signed-in id yields false even with both
    /// users logged in.
    /// </summary>
    public bool isLocalAndGoogleSameAccount{
        get{
            return Singleton<ManagerSocial>.instance != null &&                                                 // Singleton creado
                   isLocalUserLoged &&                                                                          // Local user logged
                   Singleton<ManagerSocial>.instance.IsPlayerLoged() &&                                         // Login google
                   prefsData.idGooglePlay == Singleton<ManagerSocial>.instance.PlayerId();                      // Local user && usuario de google identicos
        }
    }
    public bool isLocalUserLoged{
        get{                                                         
            return Singleton<ManagerPlayerPrefs>.instance.isLocalUserLoged;                                     // Local user logged
        }
    }







    /// <summary>
    /// Subscribes to static events; OnDisable removes the same handlers so a disabled component no
    /// longer receives cloud reads or UI-root notifications.
    /// </summary>
    private void OnEnable()
    {
        CloudManager.OnCloudReadData += OnCloudReadData;
        UIRootController.OnUIRootEnable += CheckConflict;
    }
    private void OnDisable()
    {
        CloudManager.OnCloudReadData -= OnCloudReadData;
        UIRootController.OnUIRootEnable -= CheckConflict;
    }

    /// <summary>
    /// Restores the starting state: loads allowed, no pending cloud data, saves blocked until a
    /// first read completes, and no conflict or challenge flags.
    /// </summary>
    public void Init(GameObject wdCloudConflict, GameObject wdOverriteData, GameObject wdLoginCanceled, GameObject wdCloudConflictBetweenAccounts)
    {
        isInChallengeMode = false;
        this.canReadData = true;
        this.cloudDataPrefs = null;
        this.isReadFirstTimeSucessfully = false;
        this.disableCloudByConflictUser = false;
        this.wdCloudConflict = wdCloudConflict;
        this.wdOverriteData = wdOverriteData;
        this.wdLoginCanceled = wdLoginCanceled;
        this.wdCloudConflictBetweenAccounts = wdCloudConflictBetweenAccounts;
    }

    /// <summary>
    /// Same reset as Init for read state, but leaves the conflict-user and challenge flags and the
    /// window prefabs untouched.
    /// </summary>
    public void ClearCloudPrefs()
    {
        canReadData = true;
        cloudDataPrefs = null;
        isReadFirstTimeSucessfully = false;
    }
    /// <summary>
    /// Called when the cloud has no usable save. Local data may then be written, since there is
    /// nothing to conflict with.
    /// </summary>
    public void CloudIsEmpty()
    {
        cloudDataPrefs = null;
        isReadFirstTimeSucessfully = true;
        LaunchEventCloudInitialized();
    }
    /// <summary>
    /// Unblocks both directions after a resolution but does not touch canReadData, so each caller
    /// sets that flag itself.
    /// </summary>
    public void ClearCloudAfterResolve()
    {
        cloudDataPrefs = null;
        disableCloudByConflictUser = false;
        isReadFirstTimeSucessfully = true;
    }

    /// <summary>
    /// Logs the first matching reason from an ordered chain when saving is blocked, then
    /// re-evaluates and returns canSaveCloudData. As a side effect, an account mismatch opens the
    /// different-user window unless it has been disabled.
    /// </summary>
    public bool CanSaveCloud(){
        
        if (!canSaveCloudData){
            if (Singleton<ManagerTime>.instance == null || !Singleton<ManagerTime>.instance.isInternetAvailable){
                Logger.Log(TAG, "Could not Writting cloud because internet is not started");
            }
            else if (!Singleton<ManagerSocial>.instance.IsPlayerLoged()){
                Logger.Log(TAG, "Could not Writting cloud because player not logged");
            }
            else if (prefsData.idGooglePlay == string.Empty || prefsData.idGooglePlay.Length == 0){
                Logger.Log(TAG, "Could not Writting cloud because idGooglePlay not started: " + prefsData.idGooglePlay);
            }
            else if (isLocalUserLoged && !isLocalAndGoogleSameAccount){
                Logger.Log(TAG, "Could not Writting cloud because usser is differente like local data or user is not logged -> local: "+prefsData.idGooglePlay+", google: "+Singleton<ManagerSocial>.instance.PlayerId());
                if (!disableCloudByConflictUser){
                    ShowConflictDifferentUser();
                }
            }
            else if (cloudDataPrefs != null){
                Logger.Log(TAG, "Could not Writting cloud because there are conflict with downloaded cloud data -> local: "+prefsData.idGooglePlay+" - "+prefsData.deviceName+", cloud: "+cloudDataPrefs.idGooglePlay+" - "+prefsData.deviceName);
            }
            else if (!isReadFirstTimeSucessfully){
                Logger.Log(TAG, "Could not Writting cloud because not loaded first time from cloud ");
            }
            else if (disableCloudByConflictUser){
                Logger.Log(TAG, "Could not Writting cloud because user choose disable cloud to conflict user account");
            }
            else{
                Logger.Log(TAG, "Could not Writting don't know the reason ");
            }
        }

        return canSaveCloudData;
    }
    /// <summary>
    /// Same pattern as CanSaveCloud, but with no connectivity branch because loading does not
    /// require it. Challenge mode and canReadData are checked last.
    /// </summary>
    public bool CanGetCloud(){
        if (!canLoadCloudData)
        {
            if (!Singleton<ManagerSocial>.instance.IsPlayerLoged())
            {
                Logger.Log(TAG, "Could not get cloud because player not logged");
            }
            else if (prefsData.idGooglePlay == string.Empty || prefsData.idGooglePlay.Length == 0)
            {
                Logger.Log(TAG, "Could not get cloud because idGooglePlay not started: " + prefsData.idGooglePlay);
            }
            else if (isLocalUserLoged && !isLocalAndGoogleSameAccount)
            {
                Logger.Log(TAG, "Could not get cloud because usser is differente like local data or user is not logged -> local: " + prefsData.idGooglePlay + ", google: " + Singleton<ManagerSocial>.instance.PlayerId());
                if (!disableCloudByConflictUser){
                    ShowConflictDifferentUser();
                }
            }
            else if (cloudDataPrefs != null)
            {
                Logger.Log(TAG, "Could not get cloud because there are conflict with downloaded cloud data -> local: "+prefsData.idGooglePlay+" - "+prefsData.deviceName+", cloud: "+cloudDataPrefs.idGooglePlay+" - "+prefsData.deviceName);
            }
            else if (disableCloudByConflictUser)
            {
                Logger.Log(TAG, "Could not Writting cloud because user choose disable cloud to conflict user account");
            }
            else if(isInChallengeMode){
                Logger.Log(TAG, "Could not Writting cloud because we are in challenge mode");
            }
            else if (!canReadData)
            {
                Logger.Log(TAG, "Could not get cloud because flag 'canReadData' is false");
            }
            else
            {
                Logger.Log(TAG, "Could not get don't know the reason ");
            }
        }
        return canLoadCloudData;
    }


    /// <summary>
    /// Serializes a fresh GetPreferences snapshot to JSON and passes it to CloudManager.WriteData,
    /// along with a TimeSpan built from the binary form of ManagerTime's current date.
    /// </summary>
    public void SaveCloud()
    {
        if (!CanSaveCloud()){
            return;
        }

        PlayerPrefStore preferences = GetPreferences();

        string value = JsonUtility.ToJson(preferences);
        var totalPlaytime = new TimeSpan(Singleton<ManagerTime>.instance.currentDateTime.ToBinary());
        Logger.Log(TAG, "Writting cloud login id: " + Singleton<ManagerSocial>.instance.PlayerId() + ", we have ManagerPlayerPrefs: " + prefsData.idGooglePlay + " en totalPlaytime: " + totalPlaytime);
        Logger.Log(TAG, "Writting cloud: " + value);
        Singleton<CloudManager>.instance.WriteData(value, totalPlaytime);
        // After the write it drops any pending cloud snapshot and records the saved id as
        // lastIdSaved, then persists local prefs so that marker survives.
        cloudDataPrefs = null;
        prefsData.lastIdSaved = prefsData.id;
        Singleton<ManagerPlayerPrefs>.instance.Save();
    }
    /// <summary>
    /// Only starts the load. The result arrives asynchronously through
    /// CloudManager.OnCloudReadData.
    /// </summary>
    public void GetCloud()
    {
        if (!CanGetCloud()){
            return;
        }

        Logger.Log("Getting cloud login id: " + Singleton<ManagerSocial>.instance.PlayerId() + ", we have ManagerPlayerPrefs: " + prefsData.idGooglePlay);
        Singleton<CloudManager>.instance.LoadGame();
    }

    /// <summary>
    /// Passes the pending cloud snapshot to the window so it can offer the cloud data. With no UI
    /// root present, only LaunchEventCloudInitialized runs.
    /// </summary>
    public void LaunchConflictBetweenUser(){
        Logger.Log(TAG, "Conflict between users on ReadDataDaily -> local: " + prefsData.idGooglePlay + ", google: " + Singleton<ManagerSocial>.instance.PlayerId());
        if (currentUIRoot != null){
            if (!disableCloudByConflictUser){
                ShowConflictDifferentUser(cloudDataPrefs);        
            }
        }
        else{
            LaunchEventCloudInitialized();
        }
    }
    /// <summary>
    /// Dereferences cloudDataPrefs in the log, so it expects a parsed snapshot to be pending. The
    /// abstract ShowConflictData runs only when a UI root exists.
    /// </summary>
    public void LaunchConflictBetweenData(){
        Logger.Log(TAG, "Conflict with other device or cloud time up than local [device:" + prefsData.lastIdSaved + 
                                                                   ", timePlayed: " + prefsData.playerGlobalPlayTime + "]"+
                                              " cloud [id:" + cloudDataPrefs.id + 
                                                    ", timePlayed: " + cloudDataPrefs.playerGlobalPlayTime + "] ");
        if (currentUIRoot != null){
            ShowConflictData();        
        }
        else{
            LaunchEventCloudInitialized();
        }
    }

    /// <summary>
    /// Drops the pending snapshot and allows saves, leaving local data as it is.
    /// </summary>
    public void DiscardCloudData()
    {
        Logger.Log(TAG, "Discard cloud because is a the same device local or timePlayed is mayor than local");
        LaunchEventCloudInitialized();
        cloudDataPrefs = null;
        isReadFirstTimeSucessfully = true;
    }
    /// <summary>
    /// Marks the first read done but leaves cloudDataPrefs as it was. If a snapshot is still
    /// pending, saves and loads stay blocked.
    /// </summary>
    public void DiscardUnknowReason()
    {
        Logger.Log(TAG, "Discard we don't know de reason");
        isReadFirstTimeSucessfully = true;
        LaunchEventCloudInitialized();
    }


    private void LaunchEventCloudInitialized()
    {

    }
    /// <summary>
    /// Forwarded to ManagerPlayerPrefs. The overwrite coroutines pass true before touching
    /// PlayerPrefs and false after they finish.
    /// </summary>
    private void LaunchEventStopSave(bool mustStopSave)
    {
        Singleton<ManagerPlayerPrefs>.instance.LaunchEventStopSave(mustStopSave);
    }
    /// <summary>
    /// Called by OnCloudReadData with cloudDataPrefs already populated.
    /// </summary>
    public abstract void ReadDataDaily();
    /// <summary>
    /// Invoked from LaunchConflictBetweenData and from CheckConflict when a pending snapshot
    /// carries a non-empty account id.
    /// </summary>
    public abstract void ShowConflictData();

    /// <summary>
    /// GameObject of the UICamera under the first registered UIRoot, or null when no UIRoot exists.
    /// The windows are attached to it.
    /// </summary>
    public GameObject currentUIRoot{
        get{
            return UIRoot.list.Count > 0 ? UIRoot.list[0].GetComponentInChildren<UICamera>().gameObject : null;
        }
    }
    /// <summary>
    /// Returns early if the window is disabled, or if a ManagerTime exists and reports no internet.
    /// A missing ManagerTime does not block it. A null dataPrefs means no cloud snapshot is passed
    /// to the window.
    /// </summary>
    public void ShowConflictDifferentUser(PlayerPrefStore dataPrefs = null)
    {
        if (disableCloudByConflictUser){
            return;
        }
        if (Singleton<ManagerTime>.instance != null && !Singleton<ManagerTime>.instance.isInternetAvailable){
            Logger.Log(TAG, "Could not ShowConflictDifferentUser because internet not available: " + prefsData.idGooglePlay + ", google: " + Singleton<ManagerSocial>.instance.PlayerId());
            return;
        }
        if (currentUIRoot != null){
            if (wdCloudConflictDummy)
            {
                DestroyImmediate(wdCloudConflictDummy);
            }
            wdCloudConflictDummy = NGUITools.AddChild(currentUIRoot, wdCloudConflictBetweenAccounts);
            GUIWdCloudConflictUser wdNewData = wdCloudConflictDummy.GetComponentInChildren<GUIWdCloudConflictUser>();
            wdNewData.Init(dataPrefs);
        }
    }
    /// <summary>
    /// Opens the overwrite confirmation under the UI root and passes isCloud through to the window
    /// unchanged.
    /// </summary>
    public void ShowOverriteDatas(PlayerPrefStore dataPrefs, bool isCloud)
    {
        if (currentUIRoot != null){
            if (wdOverriteDataDummy)
            {
                DestroyImmediate(wdOverriteDataDummy);
            }
            wdOverriteDataDummy = NGUITools.AddChild(currentUIRoot, wdOverriteData);
            GUIWdOverrideCloudData wdNewData = wdOverriteDataDummy.GetComponentInChildren<GUIWdOverrideCloudData>();
            wdNewData.Init(dataPrefs, isCloud);
        }
    }
    public void ShowLoginCanceled()
    {
        if (wdLoginCanceledDummy)
        {
            DestroyImmediate(wdLoginCanceledDummy);
        }
        wdLoginCanceledDummy = NGUITools.AddChild(currentUIRoot, wdLoginCanceled);
    }
    /// <summary>
    /// Gives the conflict window a fresh local snapshot and the pending cloud snapshot side by
    /// side.
    /// </summary>
    public void ShowCloudConflict()
    {
        if (wdCloudConflictDummy)
        {
            DestroyImmediate(wdCloudConflictDummy);
        }
        wdCloudConflictDummy = NGUITools.AddChild(currentUIRoot, wdCloudConflict);
        GUIWdCloudConflict wdNewData = wdCloudConflictDummy.GetComponentInChildren<GUIWdCloudConflict>();
        wdNewData.Init(GetPreferences(), cloudDataPrefs);
    }

    /// <summary>
    /// Builds the save snapshot. lastTimeSaved is the local clock's binary form, and hard currency
    /// is 0 when ManagerBilling is absent.
    /// </summary>
    public PlayerPrefStore GetPreferences()
    {
        PlayerPrefStore preferences = new PlayerPrefStore();
        preferences.lastTimeSaved = System.DateTime.Now.ToBinary();
        preferences.playerGlobalPlayTime = prefsData.playerGlobalPlayTime;
        preferences.id = prefsData.id;
        preferences.deviceName = prefsData.deviceName;
        preferences.idGooglePlay = prefsData.idGooglePlay;
        preferences.hardCurrency = Singleton<ManagerBilling>.instance==null ? 0: Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD);
        // The array is sized to the key count and filled in enumeration order. For example, keys
        // {a, b} give objects[0] = a and objects[1] = b, each with the value from
        // GetKeyToSavePreferences.
        preferences.objects = new PlayerPrefStoreItem[prefsData.keys.Count];
        int count = 0;
        foreach (var key in prefsData.keys)
        {
            preferences.objects[count] = new PlayerPrefStoreItem(key, Singleton<ManagerPlayerPrefs>.instance.GetKeyToSavePreferences(key));
            count++;
        }
        return preferences;                                             
    }
                               


    /// <summary>
    /// Rechecks CanGetCloud, so data arriving while loads are blocked is ignored. A null or empty
    /// string goes to CloudIsEmpty; anything else is parsed and handed to ReadDataDaily.
    /// </summary>
    private void OnCloudReadData(string data)
    {
        if (!CanGetCloud()){
            return;
        }

        Logger.Log(TAG, "OnCloudReadData: " + data);
        cloudDataPrefs = null;
        if (data != null && data.Length > 0)
        {
            cloudDataPrefs = new PlayerPrefStore();
            // FromJsonOverwrite fills only the fields present in the JSON. Fields missing from the
            // JSON keep their defaults from the new PlayerPrefStore.
            JsonUtility.FromJsonOverwrite(data, cloudDataPrefs);
            if (cloudDataPrefs != null)
            {
                ReadDataDaily();
            }
            else
            {
                Logger.Log(TAG, "Empty datas al parsear");
                CloudIsEmpty();
            }
        }
        else
        {
            Logger.Log(TAG, "Empty datas");
            CloudIsEmpty();
        }
    }

    /// <summary>
    /// Keeps local data and pushes it to the cloud.
    /// </summary>
    public void OverriteCloudWithLocal()
    {
        StartCoroutine(OverriteCloudWithLocalCoroutine());
    }
    /// <summary>
    /// ClearCloudAfterResolve must run before SaveCloud. It nulls cloudDataPrefs and sets
    /// isReadFirstTimeSucessfully, and without that CanSaveCloud would refuse. canReadData is set
    /// false first so loads stay off afterwards.
    /// </summary>
    IEnumerator OverriteCloudWithLocalCoroutine()
    {
        Logger.Log(TAG, "Overriting cloud datas with local");
        canReadData = false;
        ClearCloudAfterResolve();
        SaveCloud();

        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Replaces local data with a cloud snapshot and then reloads the main scene.
    /// </summary>
    public void OverritePlayerPrefs(PlayerPrefStore store)
    {
        StartCoroutine(OverritePlayerPrefsCoroutine(store));
    }
    /// <summary>
    /// Sequence: stop saves, show the loading scene additively, wipe PlayerPrefs, write each stored
    /// key, run auto-load, copy the snapshot's metadata, SaveOnReset, flush, clear the conflict,
    /// resume saves and load MainScene.RESET. The 0.2 second waits separate these steps.
    /// </summary>
    IEnumerator OverritePlayerPrefsCoroutine(PlayerPrefStore store)
    {

        LaunchEventStopSave(true);
        Logger.Log(TAG, "[CONFLICT CLOUD] Launching aditive dummy");
        Singleton<ManagerScenes>.instance.LoadAditiveScene(new AditiveScene(AdvScene.LOADING), true);
        Logger.Log(TAG, "[CONFLICT CLOUD] Overriting loca datas with cloud");
        PlayerPrefs.DeleteAll();
        yield return new WaitForSeconds(0.2f);

        Logger.Log(TAG, "[CONFLICT CLOUD] Remove all playerprefs keys");

        Logger.Log(TAG, "[CONFLICT CLOUD] Adding new keys to playerprefs");
        foreach (var item in store.objects)
        {
            Singleton<ManagerPlayerPrefs>.instance.SaveKeyToSavePreferences(item.name, item.value);
        }
        Logger.Log(TAG, "[CONFLICT CLOUD] Added new keys to playerprefs");
        yield return new WaitForSeconds(0.2f);
        AutoSaveLoadController.LaunchAutoLoad();

        yield return new WaitForSeconds(0.2f);
        // Copies the snapshot's timing fields and records its id as lastIdSaved, the same field
        // SaveCloud sets after writing.
        prefsData.lastTimeSaved = store.lastTimeSaved;
        prefsData.playerGlobalPlayTime = store.playerGlobalPlayTime;
        prefsData.lastIdSaved = store.id;
        Singleton<ManagerPlayerPrefs>.instance.SaveOnReset();
        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.Save();

        // With canReadData false, cloud loads stay blocked after the reset, while
        // ClearCloudAfterResolve leaves saving allowed.
        canReadData = false;
        ClearCloudAfterResolve();
                  
        Logger.Log(TAG, "[CONFLICT CLOUD] RESET");
        LaunchEventStopSave(false);
        Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.RESET);
    }

    /// <summary>
    /// A non-null store imports that account's data. A null store adopts the signed-in social
    /// account with freshly reset data.
    /// </summary>
    public void OverriteDifferentsAccounts(PlayerPrefStore store){
        StartCoroutine(OverriteDifferentsAccountsCoroutine(store));
    }
    IEnumerator OverriteDifferentsAccountsCoroutine(PlayerPrefStore store)
    {

        LaunchEventStopSave(true);
        Logger.Log(TAG, "[CONFLICT USER] Launching aditive dummy");
        Singleton<ManagerScenes>.instance.LoadAditiveScene(new AditiveScene(AdvScene.LOADING), true);
        Logger.Log(TAG, "[CONFLICT USER] Changing accounts on conflict");
        PlayerPrefs.DeleteAll();
        yield return new WaitForSeconds(0.2f);
        Logger.Log(TAG, "[CONFLICT USER] Remove all playerprefs keys");
        // The data manager is reset after PlayerPrefs is wiped, so no field of the previous
        // account carries over.
        prefsData.Reset();
        if (store != null){
            Logger.Log(TAG, "[CONFLICT USER] Adding new keys to playerprefs");
            foreach (var item in store.objects)
            {
                Singleton<ManagerPlayerPrefs>.instance.SaveKeyToSavePreferences(item.name, item.value);
            }
            Logger.Log(TAG, "[CONFLICT USER] Added new keys to playerprefs");
        }
        else{
            Logger.Log(TAG, "[CONFLICT USER] No add new keys to playerprefs because store is null. User unlogin or change account");
        }
        yield return new WaitForSeconds(0.2f);
        if (store != null){
            Logger.Log(TAG, "[CONFLICT USER] Changing user " + prefsData.idGooglePlay+" to "+store.idGooglePlay);
            // Takes the account id and timing fields from the imported snapshot so local data now
            // belongs to that account.
            prefsData.idGooglePlay = store.idGooglePlay;

            prefsData.lastTimeSaved = store.lastTimeSaved;
            prefsData.playerGlobalPlayTime = store.playerGlobalPlayTime;
            prefsData.lastIdSaved = store.id;
        }
        else{
            Logger.Log(TAG, "[CONFLICT USER] Changing user " + prefsData.idGooglePlay + " to " + Singleton<ManagerSocial>.instance.PlayerId());
            // With no snapshot, the local id becomes the signed-in PlayerId, which makes
            // isLocalAndGoogleSameAccount true.
            prefsData.idGooglePlay = Singleton<ManagerSocial>.instance.PlayerId();

        }
        Singleton<ManagerPlayerPrefs>.instance.SaveOnReset();
        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.Save();
        ClearCloudAfterResolve();
        // Null store: loads allowed but saves blocked until the new account's cloud is read.
        // Non-null store: loads off and saves allowed, matching the other overwrite flow.
        canReadData = store == null;
        isReadFirstTimeSucessfully = store != null;
        Logger.Log(TAG, "[CONFLICT USER] RESET");
        LaunchEventStopSave(false);

        Logger.Log(TAG, "[CONFLICT USER]  Reseting game app");
        // Cleared just before the call so ResetGame runs even if an earlier call on this instance
        // had set the guard.
        flagReset = false;
        ResetGame();
    }
    /// <summary>
    /// Java handles kept in static fields after ResetGame creates them. AndroidJavaClass only works
    /// in the Android player.
    /// </summary>
    private static AndroidJavaClass resetGameClass;
    private static AndroidJavaObject activity;
    private bool flagReset;
    /// <summary>
    /// Guarded by flagReset so repeated calls do nothing until the flag is cleared. It calls the
    /// static ResetGameApp on the named Java class, passing UnityPlayer's current activity.
    /// </summary>
    private void ResetGame()
    {
        if (flagReset){
            return;
        }
        flagReset = true;

        Logger.Log(TAG, "Reseting game loading android class");
        resetGameClass = new AndroidJavaClass("com.aim.reset.ResetGame");
        var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        Logger.Log(TAG, "Calling plugin to reset game");
        resetGameClass.CallStatic("ResetGameApp", activity);
        Logger.Log(TAG, "Called plugin to reset game");

    }
    /// <summary>
    /// Runs whenever a UI root enables. Outside the GAME scene it leaves challenge mode.
    /// </summary>
    public void CheckConflict()
    {
        var currentScene = Singleton<ManagerScenes>.instance.GetCurrentMainScene();
        if (currentScene != MainScene.GAME){
            isInChallengeMode = false;
        }

        
        // An account mismatch takes priority. A data conflict is shown only when no mismatch
        // exists and the pending snapshot has a non-empty account id.
        if (isLocalUserLoged && Singleton<ManagerSocial>.instance.IsPlayerLoged() && !isLocalAndGoogleSameAccount)
        {
            Logger.Log(TAG, "CheckConflict between user -> local: " + prefsData.idGooglePlay + ", google: " + Singleton<ManagerSocial>.instance.PlayerId());
            if (!disableCloudByConflictUser)
            {
                ShowConflictDifferentUser();
            }
        }else if (cloudDataPrefs != null && cloudDataPrefs.idGooglePlay.Length > 0)
        {
            Logger.Log(TAG, "CheckConflict between data -> local: " + prefsData.playerGlobalPlayTime + ", cloud: " + cloudDataPrefs.playerGlobalPlayTime);
            ShowConflictData();
        }
    }







    /// <summary>
    /// After 2.3 seconds, reads a JSON file at a path relative to the working directory and passes
    /// its text to CloudManager.CloudReadData.
    /// </summary>
    public void FakeNewDatas(){
        StartCoroutine(FakeNewDatasCoroutine());
    }
    IEnumerator FakeNewDatasCoroutine(){
        yield return new WaitForSeconds(2.3f);
        Singleton<CloudManager>.instance.CloudReadData(Utiles.LoadFileLikeString("./Assets/Resources/TestingCloudJSON.json"));
    }
    /// <summary>
    /// Same as FakeNewDatas but with the user-account JSON file, after the same 2.3 second wait.
    /// </summary>
    public void FakeUserAccount()
    {
        StartCoroutine(FakeUserAccountCoroutine());
    }
    IEnumerator FakeUserAccountCoroutine()
    {
        yield return new WaitForSeconds(2.3f);
        Singleton<CloudManager>.instance.CloudReadData(Utiles.LoadFileLikeString("./Assets/Resources/TestingCloudJSON_UserAccount.json"));
    }
}
