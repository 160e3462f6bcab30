/*
 * Drives sign-in as a state machine. Update sends one request per step and parks in Wait.
 * OnHttpSuccess and OnHttpFailed, keyed on httpSendRequest.lastCommand, choose what follows.
 * Without a stored clientId a user is created first, and login follows its success; otherwise
 * login is sent directly. A successful login stores the response and user data, then Finish raises
 * the ready, finish and success flags.
 */
using UnityEngine;
using Torravan;
using Rest = FOX3api;

public class LoginSequence : SequenceBase
{
  enum Step
  {
    Init,
    CreateUser,
    Login,
    Wait,
    Finish,
  }

  private Step _step;

  public LoginSequence(GameObject gameObject) : base(gameObject, 1)
  {
    step = Step.Init;
  }

  private Step step
  {
    get
    {
      return _step;
    }

    set
    {
      _step = value;
    }
  }

  public override void Update()
  {
    switch (step)
    {
      // Only a null clientId routes to account creation; any other value, including an empty
      // string, goes to login.
      case Step.Init:
        {
          // ここで uid の有無チェック
          if (SingletonMono<UserData>.instance.clientId == null) {
            DebugUtils.Log("no uid, start create user.");
            step = Step.CreateUser;
          } else {
            DebugUtils.Log("current uid:" + SingletonMono<UserData>.instance.clientId);
            step = Step.Login;
          }
          break;
        }

      case Step.CreateUser:
        {
          message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.CreateAccount");

          // The request is rebuilt on each pass. If Send returns false the step stays CreateUser,
          // and the whole request, logging included, is retried on the next Update.
          Rest.NewUserInDto request = new Rest.NewUserInDto();
          request.eaDeviceId = NimbleInformationProxy.eaDeviceId;
          request.hardwareId = NimbleInformationProxy.hardwareId;
          request.userName = SingletonMono<LocalizationProxy>.instance.GetKey("Tutorial.DefaultUserName");
          request.chosenTeamId = 1;
          request.deviceType = Rest.DeviceType.NA;

          DebugUtils.Log("NewUserRequest");
          DebugUtils.Log("  eaDeviceId:" + request.eaDeviceId);
          DebugUtils.Log("  hardwareId:" + request.hardwareId);
          DebugUtils.Log("  userName:" + request.userName);
          DebugUtils.Log("  chosenTeamId:" + request.chosenTeamId);
          DebugUtils.Log("  deviceType:" + request.deviceType);
        
          bool sended = httpSendRequest.Send<Rest.NewUserOutDto>(HttpCommand.create_user, request);
          if (sended) {
            step = Step.Wait;
          }
          break;
        }

      case Step.Login:
        {
          message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.LogIn");
          // Login sends no body. If Send refuses, the step stays Login and the pending lastCommand
          // is logged on each retry.
          bool sended = httpSendRequest.Send<Rest.LoginOutDto>(HttpCommand.login, null);
          if (sended) {
            DebugUtils.Log("LoginRequest");
            step = Step.Wait;
          } else {
            DebugUtils.Log("LoginRequest:Waiting for " + httpSendRequest.lastCommand);
          }
          break;
        }

      case Step.Wait:
        // Only the HTTP callbacks move the sequence out of Wait.
        break;

      case Step.Finish:
        {
          isReady = true;
          isFinish = true;
          isSuccess = true;
          break;
        }
    }
  }

  public override void OnHttpSuccess(Rest.BaseDto param)
  {
    // Responses are routed by the command that produced them, since both requests park in the same
    // Wait step.
    switch(httpSendRequest.lastCommand)
    {
      case HttpCommand.create_user:
      {
        Rest.NewUserOutDto newUserResponse = param as Rest.NewUserOutDto;
        DebugUtils.Log("CreateUserSuccess");
        // Creation success loops back to Login instead of finishing. Only whether a token arrived
        // is logged, never its value.
        string token = newUserResponse.foxUser.auth.token;
        DebugUtils.Log("  token:" + (string.IsNullOrEmpty(token) ? "none" : "received"));
        DebugUtils.Log("  uid:" + newUserResponse.foxUser.clientId);
        step = Step.Login;
        break;
      }
      case HttpCommand.login:
      {
        message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.LogInSuccess");
        Rest.LoginOutDto loginResponse = param as Rest.LoginOutDto;

        // The response is kept on HomeProxy and the user data saved before Finish, so both are in
        // place when the flags go up.
        SingletonMono<HomeProxy>.instance.LoginOutDto = loginResponse;

        DebugUtils.Log("LoginSuccess");
        string token = loginResponse.foxUser.auth.token;
        DebugUtils.Log("  token:" + (string.IsNullOrEmpty(token) ? "none" : "received"));
        DebugUtils.Log("  uid:" + loginResponse.foxUser.clientId);

        // Save UserData
        FoxUserUtil.Set(loginResponse.foxUser);

        // PointsExchangeStatus
        SingletonMono<UserProxy>.instance.SetPointsExchangeStatus(loginResponse.pointsExchangeStatus);

        step = Step.Finish;
        break;
      }
    }
  }

  public override void OnHttpFailed(Rest.BaseDto param)
  {
    HttpResponseError err = param as HttpResponseError;
    DebugUtils.Log("  type:" + err.type);
    DebugUtils.Log("  message:" + err.message);
    DebugUtils.Log("  details:" + err.details);
    DebugUtils.Log("  handling:" + err.handling);
    // The step is left as Wait, so after a failure the sequence stops advancing and only isError
    // and errorMessage report it.
    errorMessage = err.message;
    isError = true;

    switch(httpSendRequest.lastCommand)
    {
      case HttpCommand.create_user:
      {
        DebugUtils.Log("CreateUserFailed");
        break;
      }
      case HttpCommand.login:
      {
        DebugUtils.Log("LoginFailed");
        break;
      }
    }
  }
}
